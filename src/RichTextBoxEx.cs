using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace AnotherEAC3toGUI
{
    /// <summary>
    /// A RichTextBox that can hold links to files. A click on a link raises LinkClicked with the
    /// link's text.
    /// </summary>
    public class RichTextBoxEx : RichTextBox
    {
        private List<LogLinkInfo> m_links = new List<LogLinkInfo>();

        /// <summary>
        /// Appends the text underlined in blue and remembers where it stands.
        /// </summary>
        public void InsertLink(string text)
        {
            int start = TextLength;
            AppendText(text);
            Select(start, text.Length);
            SelectionColor = Color.Blue;
            SelectionFont = new Font(Font, FontStyle.Underline);
            Select(TextLength, 0);
            m_links.Add(new LogLinkInfo(text, text, start));
        }

        protected override void OnTextChanged(System.EventArgs e)
        {
            // Clear() and a new Text drop the links along with the text they stood in.
            if (TextLength == 0)
                m_links.Clear();
            base.OnTextChanged(e);
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            int charIndex = GetCharIndexFromPosition(e.Location);
            foreach (LogLinkInfo link in m_links)
            {
                if (charIndex >= link.LogLinkIndex && charIndex < link.LogLinkIndex + link.LogLinkText.Length)
                {
                    OnLinkClicked(new LinkClickedEventArgs(link.LogLinkFile));
                    return;
                }
            }
        }
    }
}
