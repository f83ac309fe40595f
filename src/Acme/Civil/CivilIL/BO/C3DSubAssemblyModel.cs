/*
 * Describes one subassembly in a selection list: its selection state, its name, its links as a
 * list of strings, and the link picked among them.
 */
using System.Collections.Generic;

namespace Acme.Civil.CivilIL.BO
{
    public class C3DSubAssemblyModel : BusinessObject
    {
        bool _isSelected;
        string _name;
        List<string> _links;
        string _selectedLink;
        public bool IsSelected
        {
            get => _isSelected;
            set { _isSelected = value; }
        }
        public string Name
        {
            get => _name;
            set
            {
                _name = value;
            }
        }
        public List<string> Links
        {
            get => _links;
            set
            {
                _links = value;
            }
        }

        /// <summary>
        /// Stored as a plain string with no check that it appears in Links.
        /// </summary>
        public string SelectedLink
        {
            get => _selectedLink;
            set
            {
                _selectedLink = value;
            }
        }
    }
}
