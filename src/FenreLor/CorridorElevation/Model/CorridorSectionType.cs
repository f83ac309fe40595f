using FenreLor.Core.BaseVM;

namespace FenreLor.CorridorElevation.Model
{
    /// <summary>
    /// One text placement the dialog offers, ticked or not.
    /// </summary>
    public class CorridorSectionType : BaseViewModel
    {
        private bool _isSelected;

        public CorridorSectionType(string name, bool isSelected)
        {
            Name = name;
            _isSelected = isSelected;
        }

        public string Name { get; }
        public bool IsSelected { get => _isSelected; set => SetProperty(ref _isSelected, value, nameof(IsSelected)); }
    }
}
