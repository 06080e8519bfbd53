// Stand-in for EWSoftware.ListControls' MultiColumnComboBox (the package is not served here): a
// ComboBox whose drop-down shows every column of the bound items in DropDownFont, while the edit
// part shows the DisplayMember.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace EWSoftware.ListControls
{
    public class MultiColumnComboBox : ComboBox, ISupportInitialize
    {
        private Font dropDownFont = Control.DefaultFont;
        private int[] columnWidths = new int[0];

        public MultiColumnComboBox()
        {
            DrawMode = DrawMode.OwnerDrawFixed;
        }

        public Font DropDownFont
        {
            get { return dropDownFont; }
            set
            {
                dropDownFont = value;
                ItemHeight = value.Height + 2;
            }
        }

        public void BeginInit()
        {
            BeginUpdate();
        }

        public void EndInit()
        {
            EndUpdate();
            MeasureColumns();
        }

        /// <summary>
        /// Each column is as wide as its widest value, and the drop-down as wide as all of them;
        /// measured once the items are bound, before the drop-down first opens.
        /// </summary>
        private void MeasureColumns()
        {
            columnWidths = new int[Items.Count == 0 ? 0 : TypeDescriptor.GetProperties(Items[0]).Count];
            foreach (object item in Items)
            {
                PropertyDescriptorCollection columns = TypeDescriptor.GetProperties(item);
                for (int i = 0; i < columns.Count && i < columnWidths.Length; i++)
                {
                    string text = Convert.ToString(columns[i].GetValue(item));
                    columnWidths[i] = Math.Max(columnWidths[i], TextRenderer.MeasureText(text, dropDownFont, Size.Empty, TextFormatFlags.NoPrefix).Width + 8);
                }
            }
            DropDownWidth = Math.Max(Width, columnWidths.Sum() + SystemInformation.VerticalScrollBarWidth);
        }

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            e.DrawBackground();
            if (e.Index >= 0 && e.Index < Items.Count)
            {
                object item = Items[e.Index];
                PropertyDescriptorCollection columns = TypeDescriptor.GetProperties(item);
                int x = e.Bounds.Left;
                for (int i = 0; i < columns.Count; i++)
                {
                    string text = Convert.ToString(columns[i].GetValue(item));
                    TextRenderer.DrawText(e.Graphics, text, dropDownFont, new Point(x, e.Bounds.Top), e.ForeColor, TextFormatFlags.NoPrefix);
                    x += i < columnWidths.Length ? columnWidths[i] : TextRenderer.MeasureText(text, dropDownFont, Size.Empty, TextFormatFlags.NoPrefix).Width + 8;
                }
            }
            e.DrawFocusRectangle();
            base.OnDrawItem(e);
        }
    }
}
