using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace RENVORIA.SharedComponent.CustomMapping
{
    /// <summary>
    /// Text box that offers the Sources matching the typed entry in a list shown on MainControl.
    /// Each source shows its DisplayMember property and stands for its ValueMember property; with
    /// MultiSelect the box holds several entries separated by ";".
    /// </summary>
    public class AutoCompleteTextBox : TextBox
    {
        private const char c_chSeparator = ';';

        private ListBox m_oListSuggestion;
        /// <summary>
        /// Set while the box is written in code, so that the change offers no suggestions.
        /// </summary>
        private bool m_bProgrammaticTextChanged;

        public AutoCompleteTextBox()
        {
            this.Sources = new List<object>();
            m_oListSuggestion = new ListBox();
            m_oListSuggestion.Visible = false;
            m_oListSuggestion.Click += new EventHandler(m_oListSuggestion_Click);
            m_oListSuggestion.KeyDown += new KeyEventHandler(m_oListSuggestion_KeyDown);
        }

        #region properties

        /// <summary>
        /// The control on which the suggestion list is shown; the box's parent when null.
        /// </summary>
        public Control MainControl { get; set; }

        public List<object> Sources { get; set; }

        /// <summary>
        /// Property of each source holding its shown text; the source itself when empty.
        /// </summary>
        public string DisplayMember { get; set; }

        /// <summary>
        /// Property of each source holding its value; the source itself when empty.
        /// </summary>
        public string ValueMember { get; set; }

        public bool MultiSelect { get; set; }

        /// <summary>
        /// Matches a source as a user is looked up: the typed text may stand anywhere in its shown
        /// text or its value. Otherwise the shown text must start with it.
        /// </summary>
        public bool ObjectAsUser { get; set; }

        /// <summary>
        /// The values of the entries, separated by ";". An entry that is no source's shown text
        /// stands for itself; setting a value shows its source's text, with MultiSelect followed by
        /// a separator as after a pick.
        /// </summary>
        [Browsable(false)]
        public string Value
        {
            get
            {
                List<string> lstValues = new List<string>();
                foreach (string strEntry in GetEntries(this.Text))
                {
                    object source = FindSource(strEntry, false);
                    lstValues.Add(source == null ? strEntry : GetValue(source));
                }
                return string.Join(c_chSeparator.ToString(), lstValues.ToArray());
            }
            set
            {
                List<string> lstTexts = new List<string>();
                foreach (string strValue in GetEntries(value ?? ""))
                {
                    object source = FindSource(strValue, true);
                    lstTexts.Add(source == null ? strValue : GetDisplayText(source));
                }
                string strText = string.Join(c_chSeparator + " ", lstTexts.ToArray());
                SetProgrammaticText(this.MultiSelect && strText.Length > 0 ? strText + c_chSeparator + " " : strText);
            }
        }

        #endregion

        #region Procedures

        internal string GetDisplayText(object source)
        {
            return GetMember(source, this.DisplayMember);
        }

        internal string GetValue(object source)
        {
            return GetMember(source, this.ValueMember);
        }

        private static string GetMember(object source, string strMember)
        {
            object value = source;
            if (!string.IsNullOrEmpty(strMember))
            {
                value = source.GetType().GetProperty(strMember).GetValue(source, null);
            }
            return value == null ? "" : value.ToString();
        }

        private string[] GetEntries(string strText)
        {
            List<string> lstEntries = new List<string>();
            foreach (string strEntry in this.MultiSelect ? strText.Split(c_chSeparator) : new string[] { strText })
            {
                if (strEntry.Trim().Length > 0)
                {
                    lstEntries.Add(strEntry.Trim());
                }
            }
            return lstEntries.ToArray();
        }

        private object FindSource(string strEntry, bool bByValue)
        {
            if (this.Sources != null)
            {
                foreach (object source in this.Sources)
                {
                    if ((bByValue ? GetValue(source) : GetDisplayText(source)) == strEntry)
                    {
                        return source;
                    }
                }
            }
            return null;
        }

        private bool Matches(object source, string strTyped)
        {
            string strLowerTyped = strTyped.ToLower();
            if (this.ObjectAsUser)
            {
                return GetDisplayText(source).ToLower().Contains(strLowerTyped) || GetValue(source).ToLower().Contains(strLowerTyped);
            }
            return GetDisplayText(source).ToLower().StartsWith(strLowerTyped);
        }

        private void SetProgrammaticText(string strText)
        {
            m_bProgrammaticTextChanged = true;
            this.Text = strText;
            this.SelectionStart = strText.Length;
            m_bProgrammaticTextChanged = false;
        }

        /// <summary>
        /// The entry being typed: the text after the last ";" with MultiSelect, else the whole text.
        /// </summary>
        private int CurrentEntryStart()
        {
            return this.MultiSelect ? this.Text.LastIndexOf(c_chSeparator) + 1 : 0;
        }

        private void ShowSuggestions()
        {
            string strTyped = this.Text.Substring(CurrentEntryStart()).Trim();
            m_oListSuggestion.Items.Clear();
            if (strTyped.Length > 0 && this.Sources != null)
            {
                foreach (object source in this.Sources)
                {
                    if (Matches(source, strTyped))
                    {
                        m_oListSuggestion.Items.Add(GetDisplayText(source));
                    }
                }
            }
            Control host = this.MainControl ?? this.Parent;
            if (m_oListSuggestion.Items.Count == 0 || host == null || this.Parent == null)
            {
                m_oListSuggestion.Visible = false;
                return;
            }
            if (m_oListSuggestion.Parent != host)
            {
                host.Controls.Add(m_oListSuggestion);
            }
            Point location = host.PointToClient(this.Parent.PointToScreen(new Point(this.Left, this.Bottom)));
            m_oListSuggestion.SetBounds(location.X, location.Y, this.Width, Math.Min(m_oListSuggestion.Items.Count, 8) * m_oListSuggestion.ItemHeight + 4);
            m_oListSuggestion.SelectedIndex = 0;
            m_oListSuggestion.Visible = true;
            m_oListSuggestion.BringToFront();
        }

        /// <summary>
        /// Puts the picked shown text in place of the typed entry; with MultiSelect a separator
        /// follows, ready for the next entry.
        /// </summary>
        private void PickSuggestion()
        {
            if (m_oListSuggestion.SelectedItem != null)
            {
                string strText = this.Text.Substring(0, CurrentEntryStart());
                if (strText.Length > 0)
                {
                    strText += " ";
                }
                strText += m_oListSuggestion.SelectedItem.ToString();
                SetProgrammaticText(this.MultiSelect ? strText + c_chSeparator + " " : strText);
            }
            m_oListSuggestion.Visible = false;
            this.Focus();
        }

        #endregion

        #region events

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            if (!m_bProgrammaticTextChanged)
            {
                ShowSuggestions();
            }
        }

        /// <summary>
        /// While suggestions are shown, Down moves into the list, Enter picks the selected one and
        /// Escape closes the list.
        /// </summary>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            if (m_oListSuggestion.Visible)
            {
                if (e.KeyCode == Keys.Down)
                {
                    m_oListSuggestion.Focus();
                    e.Handled = true;
                }
                else if (e.KeyCode == Keys.Enter)
                {
                    PickSuggestion();
                    e.Handled = true;
                }
                else if (e.KeyCode == Keys.Escape)
                {
                    m_oListSuggestion.Visible = false;
                    e.Handled = true;
                }
            }
            base.OnKeyDown(e);
        }

        private void m_oListSuggestion_Click(object sender, EventArgs e)
        {
            PickSuggestion();
        }

        private void m_oListSuggestion_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                PickSuggestion();
            }
            else if (e.KeyCode == Keys.Escape)
            {
                m_oListSuggestion.Visible = false;
                this.Focus();
            }
        }

        #endregion
    }
}
