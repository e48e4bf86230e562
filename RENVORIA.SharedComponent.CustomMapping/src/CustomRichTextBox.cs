/*
 * Shows a list of strings as one underlined run per item, joined by "; ", and lets the user only
 * move between items or remove whole items. FillItems rebuilds the text and the underlining from a
 * list. GetItemFromCurrentPosition finds the item under the caret by probing where the underline
 * starts and stops. Typing is swallowed; Left and Right are nudged so that one step lands on an
 * item edge, and Backspace or Delete removes the item from SelectedItems and calls FillItems
 * again. A click selects the whole item under the caret.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;


namespace RENVORIA.SharedComponent.CustomMapping
{
    public class CustomRichTextBox : RichTextBox
    {
        /// <summary>
        /// The live list behind the text; changing it directly does not update the box until
        /// FillItems is called.
        /// </summary>
        public Collection<string> SelectedItems
        {
            get { return m_lstSelectedItems; }
        }

        private Collection<string> m_lstSelectedItems = new Collection<string>();
        /// <summary>
        /// The constructor of the CustomRichTextBox
        /// </summary>
        public CustomRichTextBox()
        {
            InitializeComponent();
        }

        public CustomRichTextBox(IContainer container)
        {
            ///
            /// Required for Windows.Forms Class Composition Designer support
            ///
            container.Add(this);
            InitializeComponent();
        }

        /// <summary>
        /// override the KeyPress event.
        /// </summary>
        /// <param name="e"></param>
        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            // Marks every character as handled so nothing can be typed; base.OnKeyPress is not
            // called, so KeyPress subscribers are not raised.
            e.Handled = true;
        }

        /// <summary>
        /// override the keyDown event.
        /// </summary>
        /// <param name="e"></param>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            #region OnKeyDown

            // Compares KeyData, so these keys with Shift, Ctrl or Alt held fall to the else branch
            // and are marked handled; base.OnKeyDown is never called, so KeyDown subscribers are
            // not raised.
            if (e.KeyData == Keys.Left || e.KeyData == Keys.Right || e.KeyData == Keys.Back || e.KeyData == Keys.Delete)
            {
                #region Handle the keys of Left,Right,Back,Delete
                
                int firstSelection = 0;
                // The caret and selection length are read before GetItemFromCurrentPosition, which
                // moves the caret and clears the selection.
                int index = this.SelectionStart;
                int selLength = this.SelectionLength;

                string strSelected = this.GetItemFromCurrentPosition(this.SelectionStart, out firstSelection);
                if (e.KeyCode == Keys.Left || e.KeyCode == Keys.Right)
                {
                    if (strSelected != "")
                    {
                        this.DeselectAll();
                        if (e.KeyCode == Keys.Left)
                        {
                            // Left and Right stay unhandled, so the box's own one-step move then
                            // applies; the caret is first placed one character inside the item
                            // edge so that the step lands on the edge. Example: item at 0–2 with
                            // caret 2, Left sets 1 and the move ends at 0.
                            if (firstSelection < index)
                            {
                                this.SelectionStart = firstSelection + 1;
                            }
                        }
                        else
                        {
                            // Right from inside the item stops one short of its end, so the step
                            // ends just after the item; from the end itself the caret is restored
                            // and the step moves on past it.
                            if (index != firstSelection + strSelected.Length)
                            {
                                this.SelectionStart = firstSelection + strSelected.Length - 1;
                            }
                            else
                            {
                                this.SelectionStart = index;
                            }
                        }
                    }
                }

                
                if (e.KeyCode == Keys.Back || e.KeyCode == Keys.Delete)
                {
                    // Marked handled so the box does not delete characters itself; with no item
                    // under the caret the key does nothing.
                    e.Handled = true;
                    if (strSelected != "")
                    {
                        #region Remove selected item
                        // With no selection, Backspace at an item's first character or Delete just
                        // after its last character would hit the separator, so the key is ignored;
                        // after a click has selected an item, the item is removed from either
                        // edge.
                        if (selLength < 1)
                        {
                            if ((e.KeyCode == Keys.Back) && (index == firstSelection))
                            {
                                return;
                            }
                            else if ((e.KeyCode == Keys.Delete) && (index == (firstSelection + strSelected.Length)))
                            {
                                this.SelectionStart = index;
                                return;
                            }
                        }
                       
                        // Collection.Remove deletes the first equal string. FillItems then
                        // rebuilds the text and the underlines, and the caret returns to its old
                        // index, limited to the new text length.
                        m_lstSelectedItems.Remove(strSelected);
                        this.FillItems(m_lstSelectedItems);
                        if (index < this.Text.Length)
                        {
                            this.SelectionStart = index;
                            return;
                        }
                        else
                        {
                            this.SelectionStart = this.Text.Length;
                            return;
                        }
                        
                        #endregion
                    }
                }
                #endregion

            }
            else
            {
                e.Handled = true;
            }

            #endregion
        }

        /// <summary>
        /// Reads SelectionFont.Underline after moving the caret to each probe position, so it
        /// clears any selection and leaves the caret moved, and callers restore it. When the caret
        /// is not on underline but the next position is, the search starts one to the right, which
        /// catches a caret just before an item.
        /// </summary>
        private string GetItemFromCurrentPosition(int nCurrentPosition, out int firstSelection)
        {
            this.DeselectAll();
            firstSelection = 0;
            int lastSelection = 0;
            if (!this.SelectionFont.Underline)
            {
                this.SelectionStart = nCurrentPosition + 1;
                if (this.SelectionFont.Underline)
                {
                    nCurrentPosition = nCurrentPosition + 1;
                }
            }

            // lastSelection ends one before the first forward probe that is not underlined, or at
            // the text length if the underline runs to the end; firstSelection is the first
            // backward probe that is not underlined. The text between them is returned, or "" when
            // that span is empty.
            for (int i = nCurrentPosition; i <= this.Text.Length; i++)
            {
                this.SelectionStart = i;
                if (!this.SelectionFont.Underline)
                {
                    lastSelection = i - 1;
                    break;
                }
                else
                {
                    if (i == this.Text.Length)
                    {
                        lastSelection = i;
                    }
                }
            }

            for (int i = nCurrentPosition; i >= 0; i--)
            {
                this.SelectionStart = i;
                if (!this.SelectionFont.Underline)
                {
                    firstSelection = i;
                    break;
                }
            }
            if (lastSelection > firstSelection)
            {
                return this.Text.Substring(firstSelection, lastSelection - firstSelection);
            }
            else
            {
                return "";
            }
        }

        /// <summary>
        /// Fill the control with items
        /// </summary>
        /// <param name="selectedItems"></param>
        public void FillItems(Collection<string> selectedItems)
        {
            // start holds the offset of the next item, with 2 added for each "; " separator.
            // Example: ["ab", "cde"] gives "ab; cde", underlines 0–1 and 4–6, and leaves the caret
            // at 7.
            int start = 0;
            try
            {
                // The field is replaced before selectedItems is read, so passing SelectedItems
                // itself, as OnKeyDown does, still reads the old list.
                m_lstSelectedItems = new Collection<string>();
                string strFullItems = "";
                for (int i = 0; i < selectedItems.Count; i++)
                {
                    string strItem = selectedItems[i];
                    m_lstSelectedItems.Add(strItem);
                    if (i == 0)
                    {
                        strFullItems = strFullItems + strItem;
                    }
                    else
                    {
                        strFullItems = strFullItems + "; " + strItem;
                    }
                }
                this.ResetText();
                this.Text = strFullItems;
                for (int i = 0; i < selectedItems.Count; i++)
                {
                    this.DeselectAll();
                    string strItem = selectedItems[i];
                    if (i > 0)
                    {
                        start = start + 2;
                    }
                    this.SelectionStart = start;
                    this.SelectionLength = strItem.Length;
                    this.SelectionFont = new Font(this.Font, FontStyle.Underline);
                    start = start + strItem.Length;
                }
            }
            finally
            {
                this.DeselectAll();
                // Runs even if underlining throws, leaving no selection and the caret after the
                // last item that was underlined.
                this.SelectionStart = start;
            }
        }

       
        
        #region Events
        protected override void OnClick(EventArgs e)
        {
            #region control when click the control
            base.OnClick(e);
            int firstSelection = 0;
            string strSelected = this.GetItemFromCurrentPosition(this.SelectionStart, out firstSelection);
            if (strSelected == "")
            {
                return;
            }
            // A click inside an item selects the whole item, and with HideSelection false it stays
            // highlighted after focus leaves.
            this.DeselectAll();
            this.SelectionStart = firstSelection;
            this.SelectionLength = strSelected.Length;

            this.HideSelection = false;
            #endregion
        }

        #endregion

        protected override void Dispose(bool disposing)
        {
           if (disposing && components != null)
           {
               components.Dispose();
           }
           base.Dispose(disposing);
        }

        #region Designer generated code

        // <summary>
        // Required designer variable.
        // </summary>
        private IContainer components = null;

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new global::System.ComponentModel.Container();
        }

        #endregion
    }
}
