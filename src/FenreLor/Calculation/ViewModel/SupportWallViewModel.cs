/*
 * A view model derived from BaseViewModel that exposes a read-only CivilDBAccess property backed
 * by a private field.
 */
using FenreLor.Core.BaseVM;
using FenreLor.Core.CivilWrappers;

namespace FenreLor.Calculation.ViewModel
{
    public class SupportWallViewModel : BaseViewModel
    {


        private CivilDBAccess _civilDBAccess;

        public CivilDBAccess CivilDBAccess 
        {
            get => _civilDBAccess; 
        }

    }
}
