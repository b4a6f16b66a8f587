/*
 * Progress column for a grid: the column takes a progress cell as its template, so every row's
 * cell in it is a DataGridViewProgressCell. The cell declares int as its value type and paints the
 * clamped value as an orange bar with a percent label on top of the normal cell background.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace XENAX_Ethernet_Installer.GUI
{
    /// <summary>
    /// Grid column whose cells show an int value from 0 to 100 as a bar with its percentage.
    /// </summary>
    public class DataGridViewProgressColumn : DataGridViewColumn
    {
        public DataGridViewProgressColumn() : base(new DataGridViewProgressCell())
        {
        }
    }

    public class DataGridViewProgressCell : DataGridViewTextBoxCell
    {
        public override Type ValueType
        {
            get { return typeof(int); }
        }

        protected override void Paint(Graphics graphics, Rectangle clipBounds, Rectangle cellBounds, int rowIndex,
                                      DataGridViewElementStates cellState, object value, object formattedValue,
                                      string errorText, DataGridViewCellStyle cellStyle,
                                      DataGridViewAdvancedBorderStyle advancedBorderStyle,
                                      DataGridViewPaintParts paintParts)
        {
            // Any value that is not an int, null included, draws as 0; 150 draws as 100 and -5 as
            // 0.
            int percent = (value is int) ? Math.Max(0, Math.Min(100, (int)value)) : 0;

            // The cell text is passed as empty and ContentForeground is masked out, so the base
            // paints background, border and selection but not the raw number under the bar.
            base.Paint(graphics, clipBounds, cellBounds, rowIndex, cellState, value, String.Empty, errorText,
                       cellStyle, advancedBorderStyle, paintParts & ~DataGridViewPaintParts.ContentForeground);

            // The bar is inset by 2 pixels and shrunk by 5, so its outline stays inside the cell
            // border.
            Rectangle bar = new Rectangle(cellBounds.X + 2, cellBounds.Y + 2, cellBounds.Width - 5, cellBounds.Height - 5);
            using (Brush barBrush = new SolidBrush(Color.FromArgb(255, 165, 0)))
            {
                // Multiplying before dividing keeps the width: a 95-pixel bar at 40 gives 95 * 40
                // / 100 = 38 pixels, while 95 / 100 * 40 would be 0.
                graphics.FillRectangle(barBrush, bar.X, bar.Y, bar.Width * percent / 100, bar.Height);
            }
            graphics.DrawRectangle(Pens.Gray, bar);
            TextRenderer.DrawText(graphics, percent + "%", cellStyle.Font, bar, Color.Black,
                                  TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
        }
    }
}
