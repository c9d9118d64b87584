using System;
using Garlavia.Melmedor.Infrastructure.ViewModels;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace Garlavia.Melmedor.Infrastructure.Controls.SiteChannelSelector
{
    // Base class for objects that have a TreeView
    public class NodeViewModelBase : RootViewModelBase
    {
        // Used to indicate LazyLoading (not actually loading the children for a node until it is expanded)
        private static readonly NodeViewModelBase DummyChild = new NodeViewModelBase();

        #region Constructor

        /// <summary>
        /// A lazily loaded node starts with the single shared DummyChild, so the tree shows an
        /// expander before any children are loaded.
        /// </summary>
        protected readonly Action<NodeEventType, NodeViewModelBase> NodeEventHandler;
        protected NodeViewModelBase(NodeViewModelBase parent, bool lazyLoadChildren, Action<NodeEventType, NodeViewModelBase> nodeEventHandler)
        {
            NodeEventHandler = nodeEventHandler;
            _parent = parent;
         
            _children = new ObservableCollection<NodeViewModelBase>();

            if (lazyLoadChildren)
                _children.Add(DummyChild);

            _checkState = false;
        }

        /// <summary>
        /// Used only to build DummyChild. It has no handler, parent or children.
        /// </summary>
        private NodeViewModelBase() { }

        #endregion Constructor

        #region Public Properties

        private readonly ObservableCollection<NodeViewModelBase> _children;
        public ObservableCollection<NodeViewModelBase> Children { get { return _children; } }

        public bool HasDummyChild
        {
            // True only when the shared placeholder is the sole child.
            get { return Children.Count == 1 && Children[0] == DummyChild; }
        }

        // Create new named property for IsExpanded since we are LazyLoading.
        private bool _isExpanded;
        /// <summary>
        /// Expanding a node also expands every ancestor.
        /// </summary>
        public bool IsExpanded
        {
            get { return _isExpanded; }
            set
            {
                if (value != _isExpanded)
                {
                    _isExpanded = value;
                    OnPropertyChanged("IsExpanded");
                }

                // Expand all the way up to the parent
                if (_isExpanded && _parent != null)
                    _parent.IsExpanded = true;
               
                // Lazy load the child items, if necessary.
                if (HasDummyChild)
                {
                    // The placeholder is removed before LoadChildren runs, so LoadChildren adds to
                    // an empty list. This also happens on any set, collapse included, while the
                    // placeholder remains.
                    Children.Remove(DummyChild);
                    LoadChildren();
                }
            }
        }

        private bool _isSelected;

        // So TreeViewItem's can be used outside of treeview we create a named property for IsSelected
        public virtual bool IsSelected
        {
            get { return _isSelected; }
            set
            {
                // The node event fires only on an actual change, and NodeEventHandler must not be
                // null.
                if (value != _isSelected)
                {
                    _isSelected = value;
                    OnPropertyChanged("IsSelected");
                    NodeEventHandler((_isSelected ? NodeEventType.Selected : NodeEventType.Unselected), this);
                }
            }
        }

        // Our Node can be checked or this can be used in a multiple.
        private bool? _checkState;
        /// <summary>
        /// Three-state nodes derive their state from their children and ignore _checkState.
        /// </summary>
        public bool? CheckState
        {
            get {
                if (CheckBoxIsThreeState)
                    return GetCheckState();

                return _checkState;
            }
            set
            {
                // Children are loaded first, so checking a node that was never expanded still
                // reaches its children.
                if (CheckBoxIsThreeState)
                {
                    // Lazy load the child items, if necessary.
                    if (HasDummyChild)
                    {
                        Children.Remove(DummyChild);
                        LoadChildren();
                    }
                    // An indeterminate value from the checkbox is treated as false and unchecks
                    // every child.
                    SetCheckState(value == true ? true : false);
                } 
                else
                {
                    // For two-state nodes, the parent is told to re-read its derived CheckState
                    // before the node event fires.
                    if (value == _checkState)
                        return;

                    _checkState = value;
                    if (Parent != null)
                        Parent.OnPropertyChanged("CheckState");
                    NodeEventHandler((_checkState == true ? NodeEventType.Checked : NodeEventType.Unchecked), this);
                }

                OnPropertyChanged("CheckState");
            }
        }

        private bool _showCheckbox;
        public bool ShowCheckbox
        {
            get { return _showCheckbox; }
            set
            {
                if (value != _showCheckbox)
                {
                    _showCheckbox = value;
                    OnPropertyChanged("ShowCheckbox");
                }
            }
        }

        private bool _checkBoxIsThreeState;
        public bool CheckBoxIsThreeState
        {
            get { return _checkBoxIsThreeState; }
            set
            {
                if (value != _checkBoxIsThreeState)
                {
                    _checkBoxIsThreeState = value;
                    OnPropertyChanged("CheckBoxIsThreeState");
                }
            }
        }

        #endregion Public Properties

        #region Event Methods

        // Gets the check state by looking at our children
        private bool? GetCheckState()
        {
            // Examples: 3 children with 2 checked gives null, with 3 checked gives true, and with
            // none checked gives false. No children also gives false.
            var count = Children.Count(cn => cn.CheckState == true);
            if (count < 1)
                return Children.Any(cn => cn != DummyChild && cn.CheckState == null) ? (bool?)null : false;

            if (count == Children.Count)
            // If the number of check-marked items equals the number of items, return true
                return true;

            return null;
        }

        //Sets the CheckState if necessary
        private void SetCheckState(bool? value)
        {
            // A null value leaves the children as they are.
            if (value == null)
                return;

            foreach (var child in Children)
                child.CheckState = value; 
        }

        #endregion Event Methods

        #region Overridden methods

        // Lazy load child objects
        protected virtual void LoadChildren()
        {

        }

        #endregion Overridden methods

        #region NodeEventType enum

        public enum NodeEventType
        {
            Selected,
            Unselected,
            Checked,
            Unchecked
        }

        #endregion NodeEventType enum

        #region Parent and Owner

        private readonly NodeViewModelBase _parent;

        // Only navigate up to view our parent only (Site or Channel...)
        // ie site.Parent is Site NOT Root
        public NodeViewModelBase Parent { get { return _parent; } }

        /// <summary>
        /// Navigates back through all nodes and returns the owner
        /// </summary>
        public virtual SiteChannelSelectorViewModel Owner
        {
            // The topmost node must override Owner, as SiteNodeViewModel does. Otherwise this
            // getter calls itself on the root and never returns.
            get
            {
                // We must search for the owner
                var parent = this;
                while (parent.Parent != null)
                {
                    parent = parent.Parent;
                }

                // Should be the top level node
                return parent.Owner;
            }
        }
        #endregion Parent and Owner

    }
}
