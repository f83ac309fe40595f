/*
 * Holds one corridor's name and drawing object id for a checkable list. Only IsSelected is set
 * through the base class's SetProperty; Name and ObjectId write their fields directly.
 */
using Autodesk.AutoCAD.DatabaseServices;
using FenreLor.Core.BaseVM;

namespace FenreLor.CorridorElevation.Model
{
    public class CivilCorridor : BaseViewModel
    {

        private string _name;
        private bool _isSelected;
        private ObjectId _objectId;

        public string Name { get => _name; set => _name = value; }
        public bool IsSelected { get => _isSelected; set => SetProperty(ref _isSelected, value, nameof(IsSelected)); }
        public ObjectId ObjectId { get => _objectId; set => _objectId = value; }
    }
}
