/*
 * A PrintDocument that carries lines of text, each with its own font, plus Offset and PageNumber
 * counters for callers to set while pages are printed.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;

namespace SCDesigner.Helper
{
    public class MyPrintDocument : PrintDocument
    {
        public List<StringAndFont> Text;
        public int Offset;
        public int PageNumber;

        public MyPrintDocument()
            : base()
        {
            // The list is created here, so Text is not null right after construction.
            this.Text = new List<StringAndFont>();
        }

    }

    /// <summary>
    /// Pairs a line of text with the font used to draw it.
    /// </summary>
    public class StringAndFont
    {
        public String Text;
        public Font Font;

        public StringAndFont(String text, Font font)
        {
            this.Text = text;
            this.Font = font;
        }
    }
}
