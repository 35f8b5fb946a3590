// Stand-in for the Infragistics list view (Infragistics.Win.UltraWinListView), which no registry
// serves: only the members GUILib calls, built on the Windows Forms ListView.
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinListView
{
    public enum UltraListViewStyle { List, Details }

    public enum SelectionType { Single, Extended }

    public class UltraListView : ListView, ISupportInitialize
    {
        public UltraListView()
        {
            ItemSettings = new UltraListViewItemSettings(this);
            Columns.Add(MainColumn);
            SubItemColumns = new UltraListViewSubItemColumnsCollection(this);
            Items = new UltraListViewItemsCollection(this);
            SelectedItems = new UltraListViewSelectedItemsCollection(this);
            FullRowSelect = true;
            HideSelection = false;
        }

        public new UltraListViewStyle View
        {
            get { return base.View == System.Windows.Forms.View.Details ? UltraListViewStyle.Details : UltraListViewStyle.List; }
            set { base.View = value == UltraListViewStyle.Details ? System.Windows.Forms.View.Details : System.Windows.Forms.View.List; }
        }

        public UltraListViewColumnBase MainColumn { get; } = new UltraListViewColumnBase();
        public UltraListViewSubItemColumnsCollection SubItemColumns { get; }
        public new UltraListViewItemsCollection Items { get; }
        public new UltraListViewSelectedItemsCollection SelectedItems { get; }
        public UltraListViewItemSettings ItemSettings { get; }

        void ISupportInitialize.BeginInit() { BeginUpdate(); }
        void ISupportInitialize.EndInit() { EndUpdate(); }
    }

    /// <summary>A column header that shows each value through its Format.</summary>
    public class UltraListViewColumnBase : ColumnHeader
    {
        public UltraListViewColumnBase() { Width = 200; }

        public Type DataType { get; set; }
        public string Format { get; set; }

        internal string Show(object value)
        {
            IFormattable formattable = value as IFormattable;
            return formattable != null && !String.IsNullOrEmpty(Format) ? formattable.ToString(Format, null) : Convert.ToString(value);
        }
    }

    public class UltraListViewSubItemColumn : UltraListViewColumnBase { }

    /// <summary>The list's columns after the main column.</summary>
    public class UltraListViewSubItemColumnsCollection
    {
        private readonly ListView m_owner;

        internal UltraListViewSubItemColumnsCollection(ListView owner) { m_owner = owner; }

        public UltraListViewSubItemColumn this[int index] { get { return (UltraListViewSubItemColumn)m_owner.Columns[index + 1]; } }

        public UltraListViewSubItemColumn Add(string text)
        {
            UltraListViewSubItemColumn column = new UltraListViewSubItemColumn { Text = text };
            m_owner.Columns.Add(column);
            return column;
        }

        public void Clear()
        {
            while (m_owner.Columns.Count > 1)
                m_owner.Columns.RemoveAt(1);
        }
    }

    public class UltraListViewSubItem
    {
        public object Value { get; set; }
    }

    public class UltraListViewItem : ListViewItem
    {
        internal readonly UltraListViewSubItem[] m_subItems;

        public UltraListViewItem(object value, UltraListViewSubItem[] subItems)
        {
            Value = value;
            m_subItems = subItems;
        }

        public object Value { get; set; }

        public string Key
        {
            get { return Name; }
            set { Name = value; }
        }

        /// <summary>The row's bounds in the list's client coordinates.</summary>
        public UIElement UIElement { get { return new UIElement(Bounds); } }
    }

    /// <summary>Adds each item with its value and sub-item values shown through their columns.
    /// An item's key must not be in the list already.</summary>
    public class UltraListViewItemsCollection
    {
        private readonly UltraListView m_owner;

        internal UltraListViewItemsCollection(UltraListView owner) { m_owner = owner; }

        public void Add(UltraListViewItem item)
        {
            if (!String.IsNullOrEmpty(item.Key) && ((ListView)m_owner).Items.ContainsKey(item.Key))
                throw new ArgumentException("An item with the key '" + item.Key + "' is already in the list.");
            item.Text = m_owner.MainColumn.Show(item.Value);
            for (int i = 0; i < item.m_subItems.Length; i++)
                item.SubItems.Add(m_owner.SubItemColumns[i].Show(item.m_subItems[i].Value));
            // Only the image set when the first item is added goes into the image list, and each
            // item gets index 0, so later changes to Appearance.Image don't reach the list.
            System.Drawing.Image image = m_owner.ItemSettings.Appearance.Image;
            if (image != null)
            {
                if (m_owner.SmallImageList == null)
                {
                    m_owner.SmallImageList = new ImageList();
                    m_owner.SmallImageList.Images.Add(image);
                }
                item.ImageIndex = 0;
            }
            ((ListView)m_owner).Items.Add(item);
        }
    }

    public class UltraListViewSelectedItemsCollection
    {
        private readonly ListView m_owner;

        internal UltraListViewSelectedItemsCollection(ListView owner) { m_owner = owner; }

        public int Count { get { return m_owner.SelectedItems.Count; } }

        public UltraListViewItem this[int index] { get { return (UltraListViewItem)m_owner.SelectedItems[index]; } }
    }

    public class UltraListViewItemSettings
    {
        private readonly ListView m_owner;

        internal UltraListViewItemSettings(ListView owner) { m_owner = owner; }

        public Appearance Appearance { get; } = new Appearance();

        /// <summary>
        /// DefaultableBoolean in this stub has only True and False, and this maps straight to
        /// LabelEdit. The Infragistics enum also has Default.
        /// </summary>
        public DefaultableBoolean AllowEdit
        {
            get { return m_owner.LabelEdit ? DefaultableBoolean.True : DefaultableBoolean.False; }
            set { m_owner.LabelEdit = value == DefaultableBoolean.True; }
        }

        public SelectionType SelectionType
        {
            get { return m_owner.MultiSelect ? SelectionType.Extended : SelectionType.Single; }
            set { m_owner.MultiSelect = value == SelectionType.Extended; }
        }
    }
}
