/*
 * Edits a file-name pattern held as an ordered list of SourceField segments, and the text box
 * shows their displayed texts joined in order. Typing one character adds a text constant that
 * merges into a touching text constant. The menu button inserts a whole mapping field at the caret
 * through AddExportValue. Deleting one character trims a text constant, or removes a whole field
 * and joins the text constants on either side. Any other change the box detects is undone by
 * rewriting the box from the list, and the flag set by SetProgrammaticText stops those rewrites
 * from being read as user edits.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.IO;


namespace RENVORIA.SharedComponent.CustomMapping
{
    public class CustomFileNameInput : UserControl
    {
        #region events
        /// <summary>
        /// Raised at the end of AddExportValue and of the caret-based RemoveExportValue; filling,
        /// clearing or removing by field does not raise it.
        /// </summary>
        public event FileNameFormatChangedEventHandler FileNameFormatChanged;
        #endregion

        /// <summary>
        /// Segment boundaries are found by summing GetDisplayedText lengths, so the box text must
        /// equal the concatenation of these segments for a caret position to map onto the right
        /// segment.
        /// </summary>
        private Collection<SourceField> m_oListExportValueSetting = new Collection<SourceField>();
        /// <summary>
        /// True only while SetProgrammaticText writes the box, so txtFileNameFormat_TextChanged
        /// returns at once instead of comparing the control's own write against the list.
        /// </summary>
        private bool m_bProgrammaticTextChanged;
        private ExportValuesMenu m_oContextMenu;
        /// <summary>
        /// Chosen from the length difference between the box text and the list text; a single add
        /// or delete also needs the two texts to differ by just the character at the caret. Only
        /// AddSingle and DeleteSingle are applied; the other modes fall to the default branch,
        /// which rewrites the box from the list.
        /// </summary>
        private enum EditModeEnum
        {
            None = 0,
            AddSingle = 1,
            AddMulti = 2,
            DeleteSingle = 3,
            DeleteMulti = 4
        }
        /// <summary>
        /// Constuctor
        /// </summary>
        public CustomFileNameInput()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Sets a value that indicates whether the interface can be modified manually.
        /// </summary>
        public bool EnableGUI
        {
            set
            {
                // Setter only. The menu button is disabled along with the box because menu
                // insertions go through AddExportValue, which does not look at ReadOnly.
                txtFileNameFormat.ReadOnly = !value;
                btnShowExportValuesMenu.Enabled = value;
            }
        }

        /// <summary>
        /// Gets or sets the custom context menu used by the control.
        /// </summary>
        
        public ExportValuesMenu CustomContextMenu
        {
            get { return m_oContextMenu; }
            set
            {
                if (m_oContextMenu != null)
                {
                    m_oContextMenu.CustomMenuItemClicked -= new ToolStripItemClickedEventHandler(m_oContextMenu_CustomMenuItemClicked);
                }
                m_oContextMenu = value;
                if (m_oContextMenu != null)
                {
                    // Removing before adding means the handler is attached once to the new menu;
                    // removing a handler that is not attached does nothing.
                    m_oContextMenu.CustomMenuItemClicked -= new ToolStripItemClickedEventHandler(m_oContextMenu_CustomMenuItemClicked);
                    m_oContextMenu.CustomMenuItemClicked += new ToolStripItemClickedEventHandler(m_oContextMenu_CustomMenuItemClicked);
                }
            }
        }

        /// <summary>
        /// Returns the control's own collection, not a copy, so changes a caller makes to it are
        /// not shown in the box until the box is next rewritten from the list.
        /// </summary>
        public Collection<SourceField> ListExportValueSetting
        {
            get
            {
                foreach (SourceField oField in m_oListExportValueSetting)
                {
                    if (oField.Type == SourceFieldType.TextConstant)
                    {
                        // Only non-empty, whitespace-only text. Its first character becomes
                        // "&nbsp;", so two spaces give "&nbsp;" followed by one space.
                        if (((oField.DisplayName != null) && (oField.DisplayName.Length > 0)) && (oField.DisplayName.Trim() == ""))
                            oField.StaticName = "&nbsp;" + oField.DisplayName.Substring(1);
                    }
                }
                return m_oListExportValueSetting;
            }
        }

        /// <summary>
        /// Every write this control makes to the box goes through here so the TextChanged handler
        /// skips it; the caret is placed only after the text has been replaced.
        /// </summary>
        private void SetProgrammaticText(string strText, int nCursorPosition, bool bFocus)
        {
            m_bProgrammaticTextChanged = true;
            this.txtFileNameFormat.Text = strText;
            this.txtFileNameFormat.SelectionStart = nCursorPosition;
            if (bFocus == true)
            {
                this.txtFileNameFormat.Focus();
            }
            m_bProgrammaticTextChanged = false;
        }

        /// <summary>
        /// Builds the text the box should hold; a null list gives an empty string, and TextChanged
        /// compares the box against this string to work out what the user did.
        /// </summary>
        private string ExportValuesToString()
        {
            #region ExportValuesToString

            string strResult = string.Empty;
            if (m_oListExportValueSetting != null)
            {
                foreach (SourceField item in m_oListExportValueSetting)
                {
                    strResult += item.GetDisplayedText();
                }
            }
            return strResult;
            #endregion
        }

        /// <summary>
        /// Builds one new segment from the two displayed texts, first then second, with the
        /// one-argument constructor; returns null if either input is null.
        /// </summary>
        private SourceField MergeExportValues(SourceField oFirstExportValue, SourceField oSecondExportValue)
        {
            #region MergeExportValues

            SourceField oMergedExportValue = null;
            if (oFirstExportValue != null & oSecondExportValue != null)
            {
                string strFirstText = oFirstExportValue.GetDisplayedText();
                string strSecondText = oSecondExportValue.GetDisplayedText();
                oMergedExportValue = new SourceField(strFirstText + strSecondText);
            }
            return oMergedExportValue;

            #endregion
        }

        /// <summary>
        /// Inserts a segment at a caret position measured in list text, and passes back the caret
        /// to use through nCursorPosition. A text constant is merged into a touching text constant
        /// rather than added as its own segment. A field is kept whole, and a text segment it lands
        /// inside is split around it.
        /// </summary>
        private void AddExportValue(ref int nCursorPosition, SourceField oNewExportValue)
        {
            int nExportValueStartPosition = 0;
            int nCursorPositionWithinString = 0;
            int nExportValueEndPosition = 0;
            int nExportValueIndex = 0;
            SourceField oPreviousExportValue = null;
            SourceField oNextExportValue = null;
            SourceField oCurrentExportValue = null;
            SourceField oMergedExportValue = null;

            // A null segment, such as a menu item with no MappingField, leaves the list, the box
            // and the event untouched.
            if (oNewExportValue == null)
                return;

            // Finds the segment that holds the character at the caret. At the end of the text it
            // returns null, with the index equal to Count and the start equal to the text length.
            oCurrentExportValue = ExportValueAtCursorPosition(nCursorPosition, ref nExportValueIndex, ref nExportValueStartPosition, ref nExportValueEndPosition, ref nCursorPositionWithinString);
            if (nExportValueIndex > 0)
                oPreviousExportValue = m_oListExportValueSetting[nExportValueIndex - 1];
            if (nExportValueIndex < m_oListExportValueSetting.Count - 1)
                oNextExportValue = m_oListExportValueSetting[nExportValueIndex + 1];

            // Caret at a segment's first character, or at the very end of the text. New text is
            // put in front of the current text segment, or else added after a text segment just
            // before the caret, or else inserted as its own segment at this index, which appends
            // it when the index is Count.
            if (nCursorPosition == nExportValueStartPosition)
            {
                if ((oCurrentExportValue != null) && (oCurrentExportValue.Type == SourceFieldType.TextConstant) && (oNewExportValue.Type == SourceFieldType.TextConstant))
                {
                    oMergedExportValue = MergeExportValues(oNewExportValue, oCurrentExportValue);
                    m_oListExportValueSetting[nExportValueIndex] = oMergedExportValue;
                }
                else if ((oNewExportValue != null) && (oNewExportValue.Type == SourceFieldType.TextConstant) && (oPreviousExportValue != null) && (oPreviousExportValue.Type == SourceFieldType.TextConstant))
                {
                    oMergedExportValue = MergeExportValues(oPreviousExportValue, oNewExportValue);
                    m_oListExportValueSetting[nExportValueIndex - 1] = oMergedExportValue;
                }
                else
                {
                    m_oListExportValueSetting.Insert(nExportValueIndex, oNewExportValue);
                }
                nCursorPosition = nCursorPosition + oNewExportValue.GetDisplayedText().Length;

            }
            else if ((nExportValueStartPosition < nCursorPosition) && (nCursorPosition <= nExportValueEndPosition))
            {
                // Example: text segment "abcd" at 0–3 with caret 2 is split into "ab" and "cd"; a
                // typed "x" gives the single segment "abxcd" and caret 3, while a field gives
                // three segments: "ab", the field, "cd".
                if (oCurrentExportValue.Type == SourceFieldType.TextConstant)
                {
                    string strNewText = null;
                    string strPreText = null;
                    string strLandText = null;
                    SourceField oPreDividedExportValue = null;
                    SourceField oLastDividedExportValue = null;

                    strLandText = oCurrentExportValue.GetDisplayedText();
                    strPreText = strLandText.Substring(0, nCursorPositionWithinString);
                    strNewText = strLandText.Substring(nCursorPositionWithinString);

                    oPreDividedExportValue = new SourceField(strPreText);
                    oLastDividedExportValue = new SourceField(strNewText);

                    if (oNewExportValue.Type == SourceFieldType.TextConstant)
                    {
                        oMergedExportValue = MergeExportValues(oPreDividedExportValue, oNewExportValue);
                        oMergedExportValue = MergeExportValues(oMergedExportValue, oLastDividedExportValue);
                        m_oListExportValueSetting[nExportValueIndex] = oMergedExportValue;
                    }
                    else
                    {
                        m_oListExportValueSetting[nExportValueIndex] = oPreDividedExportValue;
                        m_oListExportValueSetting.Insert(nExportValueIndex + 1, oNewExportValue);
                        m_oListExportValueSetting.Insert(nExportValueIndex + 2, oLastDividedExportValue);
                    }
                    nCursorPosition = nCursorPosition + oNewExportValue.GetDisplayedText().Length;
                }
                else
                {
                    // A caret inside a field inserts nothing and jumps just past the field, and
                    // the rewrite below drops any character typed there. Example: a field at 2–4
                    // with "x" typed at 3 leaves the list unchanged and puts the caret at 5.
                    nCursorPosition = nExportValueEndPosition + 1;
                }
            }
            else
            {
                if ((oCurrentExportValue != null) && (oCurrentExportValue.Type == SourceFieldType.TextConstant) && (oNewExportValue.Type == SourceFieldType.TextConstant))
                {
                    oMergedExportValue = MergeExportValues(oCurrentExportValue, oNewExportValue);
                    m_oListExportValueSetting[nExportValueIndex] = oMergedExportValue;
                }
                else if ((oNewExportValue != null) && (oNewExportValue.Type == SourceFieldType.TextConstant) && (oNextExportValue != null) && (oNextExportValue.Type == SourceFieldType.TextConstant))
                {
                    oMergedExportValue = MergeExportValues(oNewExportValue, oNextExportValue);
                    m_oListExportValueSetting[nExportValueIndex + 1] = oMergedExportValue;
                }
                else
                {
                    m_oListExportValueSetting.Insert(nExportValueIndex + 1, oNewExportValue);
                }
                nCursorPosition = nCursorPosition + oNewExportValue.GetDisplayedText().Length;
            }

            // The box is rebuilt from the list even when nothing was inserted, so any typed
            // character the list did not take is discarded.
            string strText = ExportValuesToString();
            SetProgrammaticText(strText, nCursorPosition, true);
            if (FileNameFormatChanged != null)
            {
                FileNameFormatChanged();
            }
        }

        /// <summary>
        /// Modify exportValue at the cursor position, removing the deleted length
        /// </summary>
        /// <param name="nCursorPosition"></param>
        /// <param name="nDeletedLength"></param>
        private void RemoveExportValue(ref int nCursorPosition, int nDeletedLength)
        {
            int nExportValueStartPosition = 0;
            int nCursorPositionWithinString = 0;
            int nExportValueEndPosition = 0;
            int nExportValueIndex = 0;
            SourceField oPreviousExportValue = null;
            SourceField oNextExportValue = null;
            SourceField oCurrentExportValue = null;
            SourceField oMergedExportValue = null;
            string strText = null;

            // The character at the caret is the one to remove; a caret past the end finds no
            // segment, and nothing changes and no event is raised.
            oCurrentExportValue = ExportValueAtCursorPosition(nCursorPosition, ref nExportValueIndex, ref nExportValueStartPosition, ref nExportValueEndPosition, ref nCursorPositionWithinString);
            if (oCurrentExportValue == null)
                return;

            if (nExportValueIndex > 0)
                oPreviousExportValue = m_oListExportValueSetting[nExportValueIndex - 1];
            if (nExportValueIndex < m_oListExportValueSetting.Count - 1)
                oNextExportValue = m_oListExportValueSetting[nExportValueIndex + 1];

            strText = oCurrentExportValue.GetDisplayedText();
            if (oCurrentExportValue.Type == SourceFieldType.TextConstant)
            {
                // Trims the text constant at the caret's offset within it; a segment left empty is
                // dropped.
                strText = strText.Remove(nCursorPositionWithinString, nDeletedLength);
                if (string.IsNullOrEmpty(strText))
                {
                    m_oListExportValueSetting.RemoveAt(nExportValueIndex);
                }
                else
                {
                    SourceField oNewExportValue = new SourceField(strText);
                    m_oListExportValueSetting[nExportValueIndex] = oNewExportValue;
                }
                // With a deleted length of 1, which is what TextChanged passes, the caret stays
                // put: Backspace at caret 5 arrives here with caret 4 and keeps 4.
                nCursorPosition = nCursorPosition - nDeletedLength + 1;
            }
            else
            {
                // A field is removed whole whichever of its characters was deleted, and the caret
                // goes to where the field began. Example: "ab", a field at 2–4 and "cd": Backspace
                // at caret 5 removes the field, joins "ab" and "cd" into "abcd" and leaves the
                // caret at 2.
                nCursorPosition = nExportValueStartPosition;
                m_oListExportValueSetting.RemoveAt(nExportValueIndex);
                // After RemoveAt the next segment has slid down to nExportValueIndex, so the
                // merged text replaces the previous segment and the next one is then removed at
                // that same index.
                if ((oPreviousExportValue != null && oPreviousExportValue.Type == SourceFieldType.TextConstant) & (oNextExportValue != null && oNextExportValue.Type == SourceFieldType.TextConstant))
                {
                    oMergedExportValue = MergeExportValues(oPreviousExportValue, oNextExportValue);
                    m_oListExportValueSetting[nExportValueIndex - 1] = oMergedExportValue;
                    m_oListExportValueSetting.RemoveAt(nExportValueIndex);
                }
            }

            strText = ExportValuesToString();
            SetProgrammaticText(strText, nCursorPosition, true);
            if (FileNameFormatChanged != null)
            {
                FileNameFormatChanged();
            }
        }

        /// <summary>
        /// Walks the segments, summing displayed lengths, with each segment covering the inclusive
        /// character positions from start to end. It stops at the first segment whose end reaches
        /// the caret. Example: "ab" (0–1) then a field of length 3 (2–4): caret 3 gives index 1,
        /// start 2, end 4 and offset 1. A caret past the last character, or any caret on an empty
        /// list, returns null with index Count, start at the text length, end −1 and offset 0.
        /// </summary>
        private SourceField ExportValueAtCursorPosition(int nCursorPosition, ref int nExportValueIndex, ref int nExportValueStartPosition, ref int nExportValueEndPosition, ref int nExportValueOffsetPosition)
        {
            string strText = null;
            SourceField oCurrentExportValue = null;
            int index = -1;
            int nStartCursorPosition = -1;
            int nEndCursorPosition = -1;
            int nOffsetCursorPosition = 0;

            foreach (SourceField oExportValue in m_oListExportValueSetting)
            {
                index++;
                nStartCursorPosition = nEndCursorPosition + 1;
                nOffsetCursorPosition = nCursorPosition - nStartCursorPosition;
                strText = oExportValue.GetDisplayedText();
                nEndCursorPosition = nStartCursorPosition + strText.Length - 1;
                if (nEndCursorPosition >= nCursorPosition)
                {
                    oCurrentExportValue = oExportValue;
                    break;
                }
            }
            if (nCursorPosition > nEndCursorPosition)
            {
                oCurrentExportValue = null;
                index++;
                nStartCursorPosition = nEndCursorPosition + 1;
                nOffsetCursorPosition = 0;
                nEndCursorPosition = -1;
            }
            nExportValueStartPosition = nStartCursorPosition;
            nExportValueEndPosition = nEndCursorPosition;
            nExportValueIndex = index;
            nExportValueOffsetPosition = nOffsetCursorPosition;
            return oCurrentExportValue;
        }

        #region Events

        /// <summary>
        /// The list text still holds the state from before the user's edit, so comparing it with
        /// the new box text shows what was added or removed.
        /// </summary>
        private void txtFileNameFormat_TextChanged(object sender, EventArgs e)
        {
            if (m_bProgrammaticTextChanged == true)
            {
                return;
            }

            int nCursorPosition = 0;
            int nNewCursorPosition = 0;
            EditModeEnum editMode;
            string strTextBoxText = null;
            string strExportValuesText = null;

            // This is the caret after the edit: one past a typed character, or at the removed
            // character after Backspace or Delete.
            nCursorPosition = txtFileNameFormat.SelectionStart;
            strTextBoxText = txtFileNameFormat.Text;
            strExportValuesText = ExportValuesToString();

            #region Verify whether multi-characters or single-char are selected

            // A selection replaced by text one character longer or shorter changes the length by
            // one too, so it counts as a multi-character edit.
            if (strTextBoxText.Length > strExportValuesText.Length)
            {
                //Character(s) are added
                if (strTextBoxText.Length - strExportValuesText.Length > 1 || strTextBoxText.Remove(Math.Max(nCursorPosition - 1, 0), 1) != strExportValuesText)
                {
                    editMode = EditModeEnum.AddMulti;
                }
                else //One cahracter is added
                {
                    // Example: "x" typed at caret 2 in "abcd" gives "abxcd" with caret 3; removing
                    // index 2 of the box gives back "abcd", so this counts as a single add.
                    editMode = EditModeEnum.AddSingle;
                }
            }
            else if (strTextBoxText.Length < strExportValuesText.Length)
            {
                //Character(s) are deleted
                if (strExportValuesText.Length - strTextBoxText.Length > 1 || strExportValuesText.Remove(nCursorPosition, 1) != strTextBoxText)
                {
                    editMode = EditModeEnum.DeleteMulti;
                }
                else
                {
                    // Example: Backspace at caret 3 in "abcd" leaves "abd" with caret 2, and
                    // removing index 2 of "abcd" gives "abd"; Delete at caret 2 leads to the same
                    // result.
                    editMode = EditModeEnum.DeleteSingle;
                }
            }
            else
            {
                //Format export values
                editMode = EditModeEnum.None;
            }

            #endregion

            #region Calcuclate new cursor position

            // For an add, the new caret is where the inserted text starts. For a removal, it is
            // the caret moved right by the removed length. With equal lengths it is unchanged.
            // Only the add and default branches use it.
            if (strTextBoxText.Length > strExportValuesText.Length)
            {
                nNewCursorPosition = nCursorPosition - (strTextBoxText.Length - strExportValuesText.Length);
                if (nNewCursorPosition < 0)
                {
                    nNewCursorPosition = 0;
                }
            }
            else if (strTextBoxText.Length < strExportValuesText.Length)
            {
                nNewCursorPosition = nCursorPosition + (strExportValuesText.Length - strTextBoxText.Length);
            }
            else
            {
                nNewCursorPosition = nCursorPosition;
            }

            #endregion

            switch (editMode)
            {
                case EditModeEnum.AddSingle:
                    // The one added character, read at the caret from before the edit; that caret
                    // is then passed in list coordinates, which match the old box text.
                    string strAddedText = strTextBoxText.Substring(nNewCursorPosition, strTextBoxText.Length - strExportValuesText.Length);
                    SourceField oNewExportValue = new SourceField(strAddedText, strAddedText, SourceFieldType.TextConstant);
                    AddExportValue(ref nNewCursorPosition,oNewExportValue);
                    break;

                case EditModeEnum.DeleteSingle:
                    // Passes the raw caret, which already points at the removed character in list
                    // coordinates.
                    RemoveExportValue(ref nCursorPosition, strExportValuesText.Length - strTextBoxText.Length);
                    break;
                // Multi-character pastes and deletions, and replacements of a selection, are
                // undone by rewriting the box from the list.
                default:
                    SetProgrammaticText(ExportValuesToString(), nNewCursorPosition, true);
                    break;
            }
        }

        private void txtFileNameFormat_KeyPress(object sender, KeyPressEventArgs e)
        {
            char[] invalidFileName = Path.GetInvalidFileNameChars();
            foreach (char c in invalidFileName)
            {
                // On Windows the invalid set includes control characters, backspace (8) among
                // them, so backspace is exempted to keep the Backspace key working.
                if ((Convert.ToChar(8) != e.KeyChar) && (e.KeyChar == c))
                {
                    //Discard the character event
                    e.Handled = true;
                }
            }
        }

        private void btnShowExportValuesMenu_Click(object sender, EventArgs e)
        {
            if (m_oContextMenu != null)
            {
                // Opens the menu just below the button's bottom-left corner; nothing happens until
                // CustomContextMenu has been set.
                this.m_oContextMenu.Show(this.btnShowExportValuesMenu, 0, this.btnShowExportValuesMenu.Height);
            }
        }

        private void m_oContextMenu_CustomMenuItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            #region m_oContextMenu_CustomMenuItemClicked

            // Each menu item's Tag must be an ExportValuesMenuItemInfo. BlockExportValues items do
            // nothing, a TextConstant item only returns focus so the user can type the text, and
            // any other type inserts its MappingField at the caret.
            ExportValuesMenuItemInfo eMenuItemInfo = (ExportValuesMenuItemInfo)e.ClickedItem.Tag;
            if (eMenuItemInfo.MenuType != ExportValuesMenuType.BlockExportValues)
            {
                if (eMenuItemInfo.MenuType == ExportValuesMenuType.TextConstant)
                {
                    this.txtFileNameFormat.Focus();
                }
                else
                {
                    // SelectionStart can be used as a list position because the box text equals
                    // the list text between edits.
                    int nCursorPosition = this.txtFileNameFormat.SelectionStart;
                    AddExportValue(ref nCursorPosition, eMenuItemInfo.MappingField);
                }
            }
            #endregion
        }
        #endregion


        #region Procedures

        /// <summary>
        /// Clear current control setting.
        /// </summary>
        public void ClearCurrentSetting()
        {
            // Replaces the list and empties the box, without focusing it or raising
            // FileNameFormatChanged.
            m_oListExportValueSetting = new Collection<SourceField>();
            SetProgrammaticText(string.Empty, 0, false);
        }


        /// <summary>
        /// fill the control with list of export values.
        /// </summary>
        /// <param name="collSourceFields">list of export values.</param>
        public void FillUIWithSetting(Collection<SourceField> collSourceFields)
        {
            // Copies the references into a new collection, so later adds or removes on the
            // caller's collection do not reach the control, though the SourceField objects
            // themselves are shared. Touching text constants are kept as given and not merged.
            if (collSourceFields == null)
            {
                m_oListExportValueSetting = new Collection<SourceField>();
            }
            else
            {
                m_oListExportValueSetting = new Collection<SourceField>();
                foreach (SourceField item in collSourceFields)
                {
                    m_oListExportValueSetting.Add(item);
                }
            }

            string strText = ExportValuesToString();
            // Puts the caret at the end of the text and leaves focus where it is.
            int nCursorPosition = strText.Length;
            SetProgrammaticText(strText, nCursorPosition, false);
        }

        /// <summary>
        /// Drops every segment whose DisplayName and Type both match, walking backwards so RemoveAt
        /// does not skip the entry that slides into the freed index. Text constants left side by
        /// side are not merged.
        /// </summary>
        public void RemoveExportValue(SourceField sourceField)
        {
            for (int i = this.m_oListExportValueSetting.Count - 1; i>= 0; i--)
            {
                if (this.m_oListExportValueSetting[i].DisplayName == sourceField.DisplayName && this.m_oListExportValueSetting[i].Type == sourceField.Type)
                {
                    this.m_oListExportValueSetting.RemoveAt(i);
                }
            }
            // Writes Text without the programmatic flag, so the TextChanged handler runs; because
            // the box then equals the list text, the handler only rewrites the same text, and
            // FileNameFormatChanged is not raised.
            this.txtFileNameFormat.Text = ExportValuesToString();

        }
        #endregion

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing && (components != null))
                {
                    components.Dispose();
                }
            }
            finally
            {
                base.Dispose(disposing);
            }
        }

        #region Designer generated code

        private System.ComponentModel.IContainer components = null;
        internal System.Windows.Forms.TextBox txtFileNameFormat;
        internal System.Windows.Forms.Button btnShowExportValuesMenu;
        private System.Windows.Forms.ErrorProvider m_oErrorProvider;

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CustomFileNameInput));
            this.txtFileNameFormat = new System.Windows.Forms.TextBox();
            this.btnShowExportValuesMenu = new System.Windows.Forms.Button();
            this.m_oErrorProvider = new System.Windows.Forms.ErrorProvider(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.m_oErrorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // txtFileNameFormat
            // 
            this.txtFileNameFormat.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.txtFileNameFormat.ForeColor = System.Drawing.SystemColors.WindowText;
            this.txtFileNameFormat.Location = new System.Drawing.Point(0, 0);
            this.txtFileNameFormat.Name = "txtFileNameFormat";
            this.txtFileNameFormat.Size = new System.Drawing.Size(429, 20);
            this.txtFileNameFormat.TabIndex = 0;
            this.txtFileNameFormat.TextChanged += new System.EventHandler(this.txtFileNameFormat_TextChanged);
            this.txtFileNameFormat.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtFileNameFormat_KeyPress);
            // 
            // btnShowExportValuesMenu
            // 
            this.btnShowExportValuesMenu.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnShowExportValuesMenu.FlatAppearance.BorderColor = System.Drawing.Color.Black;
            this.btnShowExportValuesMenu.Image = ((System.Drawing.Image)(resources.GetObject("btnShowExportValuesMenu.Image")));
            this.btnShowExportValuesMenu.Location = new System.Drawing.Point(429, 0);
            this.btnShowExportValuesMenu.Name = "btnShowExportValuesMenu";
            this.btnShowExportValuesMenu.Size = new System.Drawing.Size(24, 20);
            this.btnShowExportValuesMenu.TabIndex = 1;
            this.btnShowExportValuesMenu.UseVisualStyleBackColor = true;
            this.btnShowExportValuesMenu.Click += new System.EventHandler(this.btnShowExportValuesMenu_Click);
            // 
            // m_oErrorProvider
            // 
            this.m_oErrorProvider.ContainerControl = this;
            // 
            // CustomFileNameInput
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btnShowExportValuesMenu);
            this.Controls.Add(this.txtFileNameFormat);
            this.Name = "CustomFileNameInput";
            this.Size = new System.Drawing.Size(452, 24);
            ((System.ComponentModel.ISupportInitialize)(this.m_oErrorProvider)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
