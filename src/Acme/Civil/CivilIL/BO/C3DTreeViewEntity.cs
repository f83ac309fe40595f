/*
 * Models one node in a tree of entities: a selection flag, a type, main and extra display text, an
 * identifier and an attached object of any type, child nodes, and a back-reference to the parent
 * node. Parent and child links are separate fields, so whoever builds the tree must set both sides
 * to keep them consistent.
 */
using System.Collections.Generic;

namespace Acme.Civil.CivilIL.BO
{
    public class C3DTreeViewEntity : BusinessObject
    {
        bool _isSelected;
        C3DEntityType _itemType;
        string _displayText;
        string _displayAdditionalText;
        object _entityId;
        object _entityAttached;
        List<C3DTreeViewEntity> _subItems;
        C3DTreeViewEntity _parentItem;

        public bool IsSelected
        {
            get => _isSelected;
            set { _isSelected = value; }
        }
        public C3DEntityType C3DEntityType
        {
            get => _itemType;
            set { _itemType = value; }
        }
        public string DisplayText
        {
            get => _displayText;
            set { _displayText = value; }
        }
        public string DisplayAdditionalText
        {
            get => _displayAdditionalText;
            set { _displayAdditionalText = value; }
        }
        /// <summary>
        /// Typed object, so callers must cast it back to the type they stored.
        /// </summary>
        public object EntityId
        {
            get => _entityId;
            set { _entityId = value; }
        }
        public object EntityAttached
        {
            get => _entityAttached;
            set { _entityAttached = value; }
        }
        public List<C3DTreeViewEntity> SubItems
        {
            get => _subItems;
            set { _subItems = value; }
        }
        public C3DTreeViewEntity ParentItem
        {
            get => _parentItem;
            set { _parentItem = value; }
        }
    }
}
