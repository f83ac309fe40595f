
/*
 * A subclass of ObservableObject that adds no members, so view models inherit change notification
 * and the close command.
 */
namespace FenreLor.Core.BaseVM
{
    public class BaseViewModel : ObservableObject
    {



    }
}
