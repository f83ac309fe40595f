/*
 * Declares a class with no fields, methods or base type of its own.
 */
using WelroNo.UI.Model;

namespace WelroNo.UI.ViewModel
{
    public class LibraryViewPresenter
    {

    }
}
