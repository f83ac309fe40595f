/*
 * Gathers the settings for one corridor in a selection list: its selection state and name, its
 * subassemblies and assembly points, whether items added earlier should be deleted, a step
 * distance, a layer name, a set of font styles with the chosen one, and a map of string keys to
 * string lists with a chosen main alignment and sample line group. Each property only wraps its
 * field, so the lists and dictionaries are held by reference and shared with whoever assigns them.
 */
using System.Collections.Generic;

namespace Acme.Civil.CivilIL.BO
{
    public class C3DCorridorModel : BusinessObject
    {
        bool _isSelected;
        string _name;

        List<C3DSubAssemblyModel> _subAssemblies;
        List<C3DAssemblyPointsModel> _assemblyPoints;

        bool _deletePreviouslyAdded;
        double _stepDistanse;
        string _layerName;

        /// <summary>
        /// Values are typed object, so readers must cast them back to whatever the caller stored.
        /// </summary>
        Dictionary<string, object> _fontStyles;
        string _selectedFontStyleName;
        Dictionary<string, List<string>> _alignmentAllCollDic;
        /// <summary>
        /// Held as names only; nothing here checks them against AlignmentAllCollDic.
        /// </summary>
        string _selectedMainAlignmentName;
        string _selectedMainSampleLineGroup;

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
            set 
            {
                _name = value;
            }
        }

        public List<C3DSubAssemblyModel> SubAssemblies
        {
            get => _subAssemblies;
            set { _subAssemblies = value; }
        }

        /// <summary>
        /// Exposes the _assemblyPoints field under a different property name.
        /// </summary>
        public List<C3DAssemblyPointsModel> SubAssembliesPoints
        {
            get => _assemblyPoints;
            set { _assemblyPoints = value; }
        }

        public bool DeletePreviouslyAdded
        {
            get => _deletePreviouslyAdded;
            set 
            {
                _deletePreviouslyAdded = value;
            }
        }

        public double StepDistanse 
        { 
            get => _stepDistanse; 
            set 
            {
                _stepDistanse = value;
            }
        }
        public string LayerName 
        { 
            get => _layerName; 
            set { _layerName = value; }
        }

        public Dictionary<string, object> FontStyles 
        { 
            get => _fontStyles; 
            set { _fontStyles = value; }
        }
        public string SelectedFontStyleName 
        { 
            get => _selectedFontStyleName;
            set { _selectedFontStyleName = value; } 
        }
        public Dictionary<string, List<string>> AlignmentAllCollDic 
        { 
            get => _alignmentAllCollDic; 
            set { _alignmentAllCollDic = value; }
        }
        public string SelectedMainAlignmentName 
        { 
            get => _selectedMainAlignmentName; 
            set { _selectedMainAlignmentName = value; }
        }
        public string SelectedMainSampleLineGroup 
        { 
            get => _selectedMainSampleLineGroup; 
            set { _selectedMainSampleLineGroup = value; }
        }
    }
}
