/*
 * Holds one alignment entry in a selection list: whether it is selected, its name, whether items
 * added earlier should be deleted, and its profiles along with the one chosen among them.
 */
using System.Collections.Generic;

namespace Acme.Civil.CivilIL.BO
{
    public class C3DAlingmentModel : BusinessObject
    {
        bool _isSelected;
        string _name;
        bool _deletePreviouslyAdded;
        List<C3DProfileModel> _profiles;
        C3DProfileModel _selectedProfile;

        public bool IsSelected
        {
            get => _isSelected;
            set
            {
                _isSelected = value;
            }
        }
        public string Name
        {
            get => _name;
            set { _name = value; }
        }
        public bool DeletePreviouslyAdded
        {
            get => _deletePreviouslyAdded;
            set
            {
                _deletePreviouslyAdded = value;
            }
        }

        public List<C3DProfileModel> Profiles
        {
            get => _profiles;
            set { _profiles = value; }
        }                
       
        /// <summary>
        /// The setter stores any value, null included, with no check that it belongs to Profiles.
        /// </summary>
        public C3DProfileModel SelectedProfile 
        { 
            get => _selectedProfile; 
            set 
            { 
                _selectedProfile = value;
            } 
        }
    }
}
