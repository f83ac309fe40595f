/*
 * Holds one profile entry for a selection list: its name and whether it is selected.
 */
namespace Acme.Civil.CivilIL.BO
{
    public class C3DProfileModel : BusinessObject
    {
        bool _isSelected;
        string _name;
        public bool IsSelected
        {
            get => _isSelected;
            set { _isSelected = value; }
        }
        public string Name
        {
            get => _name;
            set { _name = value; }
        }

    }
}
