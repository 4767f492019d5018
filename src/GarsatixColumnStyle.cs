/*
 * Draws data grid cells as a colored background with black text on top, and never lets the user
 * edit them in place. Two Paint overloads read the cell as a Boolean and fill it coral for true
 * and white for false. The overload that receives brushes reads the cell as a string that may
 * carry a status before a '%' and picks the color from that status. Sizes are fixed, and Commit,
 * Abort and Edit do no work, so these cells are display-only.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using CALREBEX.Sports;

namespace CALREBEX
{
    public class GarsatixColumnStyle : DataGridTextBoxColumn
    {
        public GarsatixColumnStyle()
        {
        }

        protected override void Abort(int RowNum)
        {

        }

        /// <summary>
        /// Reports success without storing anything, since Edit never opens an editor and there is
        /// nothing to save.
        /// </summary>
        protected override bool Commit(CurrencyManager DataSource, int RowNum)
        {
            return true;
        }

        /// <summary>
        /// Left empty and does not call the base, so the text box the base column would show is
        /// never opened.
        /// </summary>
        protected override void Edit(CurrencyManager Source,
                                     int Rownum,
                                     Rectangle Bounds,
                                     bool ReadOnly,
                                     string InstantText,
                                     bool CellIsVisible)
        {

        }

        /// <summary>
        /// A fixed 16 pixels, which fits the 8.25 point font that Paint draws with.
        /// </summary>
        protected override int GetMinimumHeight()
        {
            return 16;

        }

        protected override int GetPreferredHeight(Graphics g,
                                                  object Value)
        {
            return 16;
        }

        /// <summary>
        /// Always 75 by 16 pixels, whatever the value holds.
        /// </summary>
        protected override Size GetPreferredSize(Graphics g,
                                                 object Value)
        {
            return new Size(75, 16);
        }

        protected override void Paint(Graphics g, Rectangle Bounds,
                  CurrencyManager Source, int RowNum)
        {
            Brush myBackBrush;
            // Expects a Boolean in this column; a DBNull or any other value makes the cast throw.
            Boolean myValue = (Boolean)GetColumnValueAtRow(Source, RowNum);

            if (myValue)
                myBackBrush = Brushes.Coral;
            else
                myBackBrush = Brushes.White;

            g.FillRectangle(myBackBrush, Bounds.X, Bounds.Y, Bounds.Width, Bounds.Height);

            // A new font is made for each cell and disposed right after drawing, so no font is
            // kept between paints.
            Font myFont = new Font(FontFamily.GenericSansSerif, 8.25f);

            g.DrawString(myValue.ToString(), myFont, Brushes.Black, Bounds.X, Bounds.Y);
            myFont.Dispose();
        }


        /// <summary>
        /// Draws the same way as the four-argument overload; AlignToRight is ignored and the text
        /// always starts at the left edge.
        /// </summary>
        protected override void Paint(Graphics g,
                                      Rectangle Bounds,
                                      CurrencyManager Source,
                                      int RowNum,
                                      bool AlignToRight)
        {
            Brush myBackBrush;
            Boolean myValue = (Boolean)GetColumnValueAtRow(Source, RowNum);

            if (myValue)
                myBackBrush = Brushes.Coral;
            else
                myBackBrush = Brushes.White;

            g.FillRectangle(myBackBrush, Bounds.X, Bounds.Y, Bounds.Width, Bounds.Height);

            Font myFont = new Font(FontFamily.GenericSansSerif, 8.25f);

            g.DrawString(myValue.ToString(), myFont, Brushes.Black, Bounds.X, Bounds.Y);
            myFont.Dispose();
        }

        /// <summary>
        /// Ignores the BackBrush and ForeBrush passed in: the background comes from the status
        /// inside the text, and the text is always black.
        /// </summary>
        protected override void Paint(Graphics g, 
                                      Rectangle Bounds,
                                      CurrencyManager Source,
                                      int RowNum, 
                                      Brush BackBrush,
                                      Brush ForeBrush, 
                                      bool AlignToRight)
        {
            object myObject = GetColumnValueAtRow(Source, RowNum); 

            if ((myObject == null) || (myObject is System.DBNull))
            {
                ;  //do nothing, so that null rows or event dividers will appear as nothing
            }
            else
            {
                // Here the value must be a string, read as 'Status%Text' where Status is the name
                // of an Event.GameStatus member.
                string mySubStr = (string)myObject;
                string myRealStr = mySubStr;
                string myStatus = Event.GameStatus.InProgress.ToString();
                string[] split = mySubStr.Split('%');

                // A status prefix counts only when the split gives exactly two parts. For example,
                // 'HasFinished%Final' draws 'Final' on LightCoral. 'a%b%c' splits into three
                // parts, so the whole string is drawn under the InProgress default.
                if (split.Length == 2)
                {
                    myStatus = split[0];
                    myRealStr = split[1];
                }

                //LightGreen backbround indicates game in progress (by default)                   
                BackBrush = Brushes.LightGreen;

                // Compares against the enum member names; a prefix that matches no member keeps
                // the LightGreen default.
                if (myStatus == Event.GameStatus.HasFinished.ToString())
                {
                    BackBrush = Brushes.LightCoral;
                }
                else if (myStatus == Event.GameStatus.HasNotStarted.ToString())
                {
                    BackBrush = Brushes.Aqua;
                }
                else if (myStatus == Event.GameStatus.InProgress.ToString())
                {
                    BackBrush = Brushes.LightGreen; 
                }
                else if (myStatus == Event.GameStatus.SpecialEvent.ToString())
                {
                    BackBrush = Brushes.White;
                }
                else if (myStatus == Event.GameStatus.Future.ToString())
                {
                    BackBrush = Brushes.Yellow;
                }
                else if (myStatus == Event.GameStatus.TitleBar.ToString())
                {
                    BackBrush = Brushes.Beige;
                }

                g.FillRectangle(BackBrush, Bounds.X, Bounds.Y, Bounds.Width, Bounds.Height);

                Font myFont = new Font(FontFamily.GenericSansSerif, 8.25f);             

                //Use Brushes.Black for the text in this cell
                g.DrawString(myRealStr, myFont, Brushes.Black, Bounds.X, Bounds.Y);    
                myFont.Dispose();
            }
        }

 }
}
