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
        /// Appends the text as a link and remembers where it stands.
        /// </summary>
        public void InsertLink(string text)
        {
            m_links.Add(new LogLinkInfo(text, text, TextLength));
            AppendText(text);
            if (IsHandleCreated)
                ShowAsLink(m_links[m_links.Count - 1]);
        }

        /// <summary>
        /// Underlines the link in blue. Under Mono the text box shows formatting only once it has a
        /// window, so links inserted before that are formatted when it is created.
        /// </summary>
        private void ShowAsLink(LogLinkInfo link)
        {
            Select(link.LogLinkIndex, link.LogLinkText.Length);
            SelectionColor = Color.Blue;
            SelectionFont = new Font(Font, FontStyle.Underline);
            Select(TextLength, 0);
        }

        protected override void OnHandleCreated(System.EventArgs e)
        {
            base.OnHandleCreated(e);
            foreach (LogLinkInfo link in m_links)
                ShowAsLink(link);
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
