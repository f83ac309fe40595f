/*
 * Describes one set of assembly points in a selection list: whether it is selected, its name, and
 * a text offset that is stored as given, with no range check.
 */
namespace Acme.Civil.CivilIL.BO
{
    public class C3DAssemblyPointsModel : BusinessObject
    {
        bool _isSelected;
        string _name;
        double _textOffset;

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

        public double TextOffset 
        { 
            get => _textOffset; 
            set 
            { 
                _textOffset = value;
            } 
        }
    }
}
