/*
 * User control where names are typed into a rich text box, separated by ';', and resolved against
 * a supplied user list. The check button passes each name through SearchUser. A single match goes
 * straight into the selected list, while no match opens NameNotFoundForm and several matches open
 * MultiNamesFoundForm. SetProgrammaticText then redraws the box with resolved titles first,
 * underlined, followed by the names still unresolved. Key and click handlers treat each underlined
 * title as one unit, located by GetADUserFromCurrentPosition. m_bForceTextChange keeps these
 * redraws from raising ControlValuedChange, and GetSelectedUsers turns the current text back into
 * users.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.ObjectModel;

namespace RENVORIA.SharedComponent.CustomMapping
{
    /// <summary>
    /// Control for selecting people or groups by name.
    /// </summary>
    public class SelecPeopleOrGroup : System.Windows.Forms.UserControl
    {


        #region Private Member Variables

        /// <summary>
        /// Users that every search runs over. The two-argument constructor replaces it with the
        /// caller's collection itself rather than a copy, so later changes to that collection show
        /// up in searches.
        /// </summary>
        private Collection<ADUser> m_oListUsers = new Collection<ADUser>();
        /// <summary>
        /// Resolved users whose titles are underlined in the box, in display order.
        /// GetADUserFromCurrentPosition and the Delete/Backspace handling match text against their
        /// Title.
        /// </summary>
        private Collection<ADUser> m_oListSelectedUsers = new Collection<ADUser>();
        /// <summary>
        /// Only passed on to MultiNamesFoundForm.InitForm.
        /// </summary>
        private MappingObjectType m_eMappingType;
        /// <summary>
        /// True only while btnCheck_Click walks the names. The correction dialogs set it false on
        /// Cancel or Remove, which stops the walk after the current name.
        /// </summary>
        private bool m_bChecking;    // record checking status to exit
        /// <summary>
        /// Set true when the user picks Remove in NameNotFoundForm, so that btnCheck_Click drops
        /// that name from the text.
        /// </summary>
        private bool m_bRemoveCurrentSearch;    // record reserched 
        /// <summary>
        /// While true, txtSelectedAccount_TextChanged does not raise ControlValuedChange.
        /// </summary>
        private bool m_bForceTextChange;    // force change text of RTB


        private IContainer components;
        private System.Windows.Forms.ErrorProvider m_oErrorProvider;
        private System.Windows.Forms.Button btnCheck;
        private System.Windows.Forms.RichTextBox txtSelectedAccount;
        private System.Windows.Forms.Label label1;


        #endregion Private Member Variables



        #region Public event

        /// <summary>
        /// This event is for the parent handle
        /// when text in txtSelectedAccount changed
        /// </summary>
        public event EventHandler ControlValuedChange;

        #endregion Public event



        #region Constructors


        /// <summary>
        /// With this constructor the user list stays empty, so SearchUser finds nothing and every
        /// checked name goes to NameNotFoundForm.
        /// </summary>
        public SelecPeopleOrGroup()
        {
            InitializeComponent();
        }




        public SelecPeopleOrGroup(Collection<ADUser> sourceUser, MappingObjectType eType)
        {
            InitializeComponent();
            m_oListUsers = sourceUser;
            m_eMappingType = eType;
        }

        #endregion Constructors



        #region Public function


        /// <summary>
        /// Get list of selected user
        /// </summary>
        /// <returns>List of selected user</returns>
        public Collection<ADUser> GetSelectedUsers()
        {
            // Get the user list in txtSelectedAccount textBox
            Collection<ADUser> listUserToSave = new Collection<ADUser>();
            Collection<string> strTargetUser = new Collection<string>();
            // Only blank segments are dropped, so text ending in ';' or holding ';;' adds no empty
            // name.
            string[] lstTarget = this.txtSelectedAccount.Text.Trim().Split(';');
            foreach (string strTarget in lstTarget)
            {
                if (strTarget.Trim().Length > 0)
                {
                    strTargetUser.Add(strTarget);
                }
            }


            // Set user ID for the user
            foreach (string strTarget in strTargetUser)
            {
                // SearchUser trims and lower-cases the segment itself.
                Collection<ADUser> lstSearch = this.SearchUser(strTarget);
                // A checked name is its selected user, found by the exact Title. Other names are
                // matched by substring, so one can be ambiguous even when it equals a Title
                // exactly. For example, "ann" matches both "Ann" and "Joanne". Zero or several
                // matches give a placeholder user with ID "-1" whose LoginName and Title are the
                // raw segment, spaces included.
                foreach (ADUser oSelectedUser in m_oListSelectedUsers)
                {
                    if (oSelectedUser.Title == strTarget.Trim())
                    {
                        lstSearch = new Collection<ADUser> { oSelectedUser };
                    }
                }
                if (lstSearch.Count != 1)
                {
                    ADUser oNewUser = new ADUser();
                    oNewUser.ID = "-1";
                    oNewUser.LoginName = strTarget;
                    oNewUser.Title = strTarget;
                    listUserToSave.Add(oNewUser);
                }
                else
                {
                    listUserToSave.Add(lstSearch[0]);
                }
            }
            // One entry per non-blank segment, in text order; the selected list itself is not
            // changed.
            return listUserToSave;
        }



        /// <summary>
        /// Block typing inside a selected user name.
        /// </summary>
        private void txtSelectedAccount_KeyPress(object sender, KeyPressEventArgs e)
        {
            int iFirstSelection = 0;
            int iCurrentPosition = this.txtSelectedAccount.SelectionStart;
            int iSelectionLength = this.txtSelectedAccount.SelectionLength;
            // The probe moves the caret and clears the selection, so the caret is put back before
            // the typed character is swallowed, and elsewhere the selection is put back for the
            // character to replace.
            if (GetADUserFromCurrentPosition(iCurrentPosition, out iFirstSelection) != null)
            {
                this.txtSelectedAccount.SelectionStart = iCurrentPosition;
                e.Handled = true;
            }
            else
            {
                this.txtSelectedAccount.Select(iCurrentPosition, iSelectionLength);
            }
        }

        private void txtSelectedAccount_KeyDown(object sender, KeyEventArgs e)
        {
            // With the caret at 0, only Delete is swallowed. Every other key there, arrows
            // included, skips the name handling below.
            if (this.txtSelectedAccount.SelectionStart < 1)
            {
                if (e.KeyCode == Keys.Delete)
                {
                    e.Handled = true;
                }
            }
            else
            {
                int iFirstSelection = 0;
                int iCurrentPosition = this.txtSelectedAccount.SelectionStart;
                int iSelectionLength = this.txtSelectedAccount.SelectionLength;
                ADUser oUser = null;
                // The key is not marked handled, so the box still moves the caret one step after
                // this handler. The positions set below are chosen relative to that step.
                if (e.KeyCode == Keys.Left || e.KeyCode == Keys.Right)
                {
                    oUser = GetADUserFromCurrentPosition(this.txtSelectedAccount.SelectionStart, out iFirstSelection);
                    if (oUser != null)
                    {
                        this.txtSelectedAccount.DeselectAll();
                        if (e.KeyCode == Keys.Left)
                        {
                            // Left from inside a name puts the caret one past firstSelection, so
                            // the box's own step leaves it at firstSelection, where the name
                            // starts. With "Ann" starting at 1 and the caret at 3, it is set to 2
                            // and lands on 1. At the start already, nothing is set and the step
                            // moves out of the name.
                            if (iFirstSelection < iCurrentPosition)
                            {
                                this.txtSelectedAccount.SelectionStart = iFirstSelection + 1;
                            }
                        }
                        else
                        {
                            // Right from the name's start goes to one short of its end. With "Ann"
                            // at 1, the caret is set to 3 and the step lands on 4, just after the
                            // name. From any other caret inside it, the caret is set one further
                            // and the step adds another.
                            if (iFirstSelection == iCurrentPosition)
                            {
                                this.txtSelectedAccount.SelectionStart = iFirstSelection + oUser.Title.Length - 1;
                            }
                            else
                            {
                                this.txtSelectedAccount.SelectionStart = iCurrentPosition + 1;
                            }
                        }
                    }
                    else
                    {
                        // Reset the current selection postion
                        this.txtSelectedAccount.SelectionStart = iCurrentPosition;
                    }
                }

                // On an underlined name, Delete or Backspace removes the whole name and its
                // selected user instead of one character.
                if (e.KeyCode == Keys.Back || e.KeyCode == Keys.Delete)
                {
                    // Get Current user
                    oUser = GetADUserFromCurrentPosition(this.txtSelectedAccount.SelectionStart, out iFirstSelection);
                    // Outside an underlined name, Delete and Backspace edit normally, on the
                    // selection that the probe cleared.
                    if (oUser == null)
                    {
                        this.txtSelectedAccount.Select(iCurrentPosition, iSelectionLength);
                        return;
                    }


                    // Remove this user from the Management user
                    m_oListSelectedUsers.Remove(oUser);
                    // The plain-text part is rebuilt from segments that are neither the removed
                    // title nor any remaining selected title, since SetProgrammaticText writes the
                    // selected titles itself; a plain segment equal to the removed title is
                    // dropped too. For " Ann ; Bob ; zed" with Bob removed, sDisplayName becomes "
                    // zed ; " and the box is redrawn as " Ann ; zed ;" with Ann underlined.
                    string sDisplayName = "";
                    foreach (string strName in this.txtSelectedAccount.Text.Split(';'))
                    {
                        if (strName.Trim().Length >= 1 && strName.Trim() != oUser.Title)
                        {
                            bool bExist = false;
                            foreach (ADUser user in m_oListSelectedUsers)
                            {
                                if (strName.Trim() == user.Title)
                                {
                                    bExist = true;
                                    break;
                                }
                            }
                            if (!bExist)
                            {
                                sDisplayName += strName + " ; ";
                            }
                        }
                    }
                    SetProgrammaticText(m_oListSelectedUsers, sDisplayName, true);
                    // Marking the key handled stops the box from also deleting a single character.
                    e.Handled = true;
                }
            }
        }

        /// <summary>
        /// Clear highlight setting
        /// </summary>
        public void ClearCurrentSetting()
        {
            m_oListSelectedUsers = new Collection<ADUser>();
            // m_bForceTextChange is not set here, so clearing a non-empty box raises
            // ControlValuedChange through txtSelectedAccount_TextChanged.
            this.txtSelectedAccount.Text = "";
        }


        /// <summary>
        /// Set highlight setting
        /// </summary>
        /// <param name="lstLoginName"></param>
        public void FillUIWithSetting(Collection<string> lstLoginName)
        {
            try
            {
                Collection<ADUser> lstSelectedUsers = new Collection<ADUser>();
                string sDisplayName = "";
                foreach (string searchUser in lstLoginName)
                {
                    // An entry resolves only when it picks out exactly one user by substring of
                    // Title or LoginName. For example, "jo" with users John and Joanne stays plain
                    // text. Resolved users are added without AddNewUserToSelectedUser's LoginName
                    // check.
                    Collection<ADUser> foundUsers = this.SearchUser(searchUser);
                    if (foundUsers.Count == 1)
                    {
                        lstSelectedUsers.Add(foundUsers[0]);
                    }
                    else
                    {
                        sDisplayName += searchUser + " ; ";
                    }
                }
                // This replaces the selection rather than merging, so underlined names from before
                // are dropped.
                m_oListSelectedUsers = lstSelectedUsers;
                this.SetProgrammaticText(lstSelectedUsers, sDisplayName, true);
            }
            finally
            {
                // SetProgrammaticText has already cleared the flag. This also covers an exception
                // thrown before it runs, such as foreach over a null list.
                m_bForceTextChange = false;
            }
        }


        #endregion Public function



        #region Private Function

        /// <summary>
        /// THIS is for selecting all people in the textbox.
        /// </summary>
        private void btnCheck_Click(object sender, System.EventArgs e)
        {
            try
            {
                // Suppresses ControlValuedChange during the check. SetProgrammaticText sets it
                // false again in its own finally after its first redraw.
                m_bForceTextChange = true;
                string sCurrentName = this.txtSelectedAccount.Text.Trim();
                if (sCurrentName == "") // Not check if there is empty name
                {
                    // An empty or whitespace-only box is left untouched and raises nothing.
                    return;
                }
                m_bChecking = true;
                // The selection is rebuilt from scratch. Underlined names are part of the text, so
                // each one is searched again like a typed name.
                m_oListSelectedUsers = new Collection<ADUser>();
                Collection<string> NameNotExists = new Collection<string>();
                Collection<string> lstName = new Collection<string>();

                // Get the user list in txtSelectedAccount textBox
                string[] lstTarget = sCurrentName.Split(';');
                foreach (string strTarget in lstTarget)
                {
                    if (strTarget.Trim().Length > 0)    // Not check if there are two ';' without any character
                    {
                        lstName.Add(strTarget.Trim());
                        // lstName holds the names still to show as plain text, while NameNotExists
                        // is the fixed list being walked. The two are kept apart because removing
                        // from the collection a foreach is walking ends it with an exception.
                        NameNotExists.Add(strTarget.Trim());
                    }
                }


                // This is for correct name and search and select
                foreach (string searchUser in NameNotExists)
                {
                    if (searchUser.Trim().Length < 1)
                    {
                        lstName.Remove(searchUser);
                    }
                    else
                    {
                        Collection<ADUser> foundUsers = this.SearchUser(searchUser.Trim());
                        if (foundUsers.Count == 0)
                        {
                            // Cleared before each correction, so only a Remove chosen for this
                            // name counts.
                            m_bRemoveCurrentSearch = false;
                            // cannot find in the existing list
                            CorrectSelectedUser(searchUser);
                        }
                        else if (foundUsers.Count == 1)
                        {
                            // find in the existing list
                            this.AddNewUserToSelectedUser(foundUsers[0]);
                        }
                        else if (foundUsers.Count > 1)
                        {
                            // duplication in the existing list
                            CorrectSelectedUser(searchUser, foundUsers);
                        }
                        // Remove
                        if (m_bChecking || (!m_bChecking && m_bRemoveCurrentSearch))
                        {
                            // Reached when checking continues, meaning the name was resolved,
                            // possibly after correction, or when the user chose Remove. The name
                            // leaves the plain-text list, so the redraw shows it only if it was
                            // resolved, underlined. With "Ann; zed" and Ann resolved, the box
                            // becomes " Ann ; zed ;".
                            lstName.Remove(searchUser);
                            string sDisplayName = "";
                            foreach (string strName in lstName)
                            {
                                sDisplayName += strName + " ; ";
                            }
                            SetProgrammaticText(m_oListSelectedUsers, sDisplayName, true);
                        }
                        // A Cancel in either dialog, or a Remove, stops the walk here. After a
                        // Cancel, the text is not redrawn for the cancelled name, and names after
                        // it are not searched.
                        if (!m_bChecking)
                        {
                            break;
                        }
                    }
                }

                // If changes did occur from checking then we need
                // to trigger the event for the parent to process it
                if ((this.txtSelectedAccount.Text.Trim() != sCurrentName) && (this.ControlValuedChange != null))
                {
                    // The comparison is with the trimmed text from before the check, so a redraw
                    // that only changes spacing still counts. "Ann; Bob", once both names are
                    // resolved, becomes "Ann ; Bob ;" after trimming and raises the event once.
                    // Handlers receive null as EventArgs.
                    this.ControlValuedChange(this, null);
                }
            }
            finally
            {
                // Every path, including the empty-text return and an exception from a dialog, ends
                // with all three flags false.
                m_bChecking = false;
                m_bRemoveCurrentSearch = false;
                m_bForceTextChange = false;
            }
        }


        /// <summary>
        /// Search users via given string
        /// </summary>
        /// <param name="searchName">Search string</param>
        /// <returns>Collection of found match users</returns>
        private Collection<ADUser> SearchUser(string searchName)
        {
            Collection<ADUser> foundUsers = new Collection<ADUser>();
            // Matching is case-insensitive and by substring. A name that is empty after trimming
            // matches every user, since Contains with an empty string is true.
            searchName = searchName.Trim().ToLower();
            foreach (ADUser user in m_oListUsers)
            {
                // Title is read without a null check, unlike LoginName, so every user in the list
                // needs a Title.
                if (user.Title.ToLower().Contains(searchName) || (user.LoginName != null && user.LoginName.ToLower().Contains(searchName)))
                {
                    foundUsers.Add(user);
                }
            }
            return foundUsers;
        }


        /// <summary>
        /// Auto-Form for correcting name of user
        /// </summary>
        /// <param name="searchName">SearchString</param>
        private void CorrectSelectedUser(string searchName)
        {
            // A fresh NameNotFoundForm, prefilled with the last text tried, is reopened until one
            // of these happens: the name is removed, it resolves to one user, it is handed to the
            // several-match overload, or the dialog is cancelled.
            Boolean bLoop = true;
            while (bLoop)
            {
                NameNotFoundForm frmMain = new NameNotFoundForm();
                frmMain.InitForm(searchName);
                if (frmMain.ShowDialog(this) == DialogResult.OK)
                {
                    if (frmMain.RemoveObject)
                    {
                        // btnCheck_Click reads both flags: the name is dropped from the text and
                        // the walk stops.
                        m_bRemoveCurrentSearch = true;
                        bLoop = false;
                        m_bChecking = false;
                    }
                    else
                    {
                        searchName = frmMain.ObjectToSearch.Trim();
                        Collection<ADUser> foundUsers = this.SearchUser(searchName);
                        if (foundUsers.Count == 0)
                        {
                            // Still no match, so the dialog opens again showing the corrected
                            // text.
                            bLoop = true;
                        }
                        else if (foundUsers.Count == 1)
                        {
                            this.AddNewUserToSelectedUser(foundUsers[0]);
                            bLoop = false;
                        }
                        else if (foundUsers.Count > 1)
                        {
                            // A Cancel there sets m_bChecking false, which ends the walk just as a
                            // Cancel here does.
                            this.CorrectSelectedUser(searchName, foundUsers);
                            bLoop = false;

                        }
                    }
                }
                else
                {
                    bLoop = false;
                    // Cancel leaves m_bRemoveCurrentSearch false, so btnCheck_Click keeps the name
                    // in the text and stops.
                    m_bChecking = false;
                }
            }
        }




        /// <summary>
        /// Auto-Form for correcting name of users
        /// </summary>
        /// <param name="searchName">SearchString</param>
        /// <param name="users">The SearchString found list</param>
        private void CorrectSelectedUser(string searchName, Collection<ADUser> users)
        {
            MultiNamesFoundForm frmMain = new MultiNamesFoundForm();
            frmMain.InitForm(searchName, users, m_eMappingType);

            if (frmMain.ShowDialog(this) == DialogResult.OK)
            {
                // Each returned user is added through AddNewUserToSelectedUser, so one already
                // selected by LoginName is not added twice. m_bChecking stays true, so
                // btnCheck_Click takes the name out of the plain text.
                foreach (ADUser user in frmMain.SelectedUsers)
                {
                    this.AddNewUserToSelectedUser(user);
                }
            }
            else
            {
                // Any other result, Cancel included, ends the walk in btnCheck_Click with the name
                // left as text.
                m_bChecking = false;
            }
        }



        /// <summary>
        /// Add a new User into Selected User
        /// </summary>
        /// <param name="user">User found the multiselected form</param>
        private void AddNewUserToSelectedUser(ADUser user)
        {
            // Duplicates are judged by LoginName alone. Two users with the same LoginName, or both
            // with null, count as one, and the first one added decides the title shown. The order
            // of adding is the order in which titles are drawn.
            bool bExist = false;
            foreach (ADUser oSelectedUser in m_oListSelectedUsers)
            {
                if (oSelectedUser.LoginName == user.LoginName)
                {
                    bExist = true;
                    break;
                }
            }
            if (bExist == false)
            {
                m_oListSelectedUsers.Add(user);
            }
        }



        /// <summary>
        /// Set text in the textbox for each ADUser
        /// </summary>
        /// <param name="foundUsers">ADUser</param>
        /// <param name="strAppend">It is not FullActive Directory user</param>
        /// <param name="bFocus">Focus in the text box</param>
        private void SetProgrammaticText(Collection<ADUser> foundUsers, string strAppend, bool bFocus)
        {
            int firstSelection = 1;

            try
            {
                // Set true here and always set false in the finally, whatever its value before the
                // call.
                m_bForceTextChange = true;
                // The text always starts with one space, and each title is followed by " ; ". The
                // first title therefore starts at index 1, and each later one Title.Length + 3
                // further on. For users Ann and Bob with strAppend "zed ; ", the text is " Ann ;
                // Bob ; zed ;": Ann is underlined over 1 to 3, Bob over 7 to 9, and firstSelection
                // ends at 13, where zed starts.
                this.txtSelectedAccount.Text = " ";

                // Append all found users to text.
                foreach (ADUser user in foundUsers)
                {
                    this.txtSelectedAccount.Text += user.Title + " ; ";
                }

                // Append additional text
                this.txtSelectedAccount.Text += strAppend.Trim();

                //format all founds users to action links inside of the text.
                firstSelection = 1;
                // Underlining is applied only after the whole text is in place, since each
                // assignment to Text replaces the box's content.
                foreach (ADUser user in foundUsers)
                {
                    this.txtSelectedAccount.DeselectAll();
                    this.txtSelectedAccount.SelectionStart = firstSelection;
                    this.txtSelectedAccount.SelectionLength = user.Title.Length;
                    this.txtSelectedAccount.SelectionFont = new Font(this.txtSelectedAccount.SelectionFont, FontStyle.Underline);
                    this.txtSelectedAccount.SelectionStart = firstSelection + user.Title.Length;
                    firstSelection += user.Title.Length + 3;
                }
            }
            finally
            {
                m_bForceTextChange = false;
                this.txtSelectedAccount.DeselectAll();
                // The caret ends where the plain-text part starts, which is index 1 when no user
                // is given.
                this.txtSelectedAccount.SelectionStart = firstSelection;
                if (bFocus)
                {
                    this.txtSelectedAccount.Focus();
                }
            }
        }


        /// <summary>
        /// Finds the underlined run around nCurrentPosition by moving the caret and reading
        /// SelectionFont.Underline at each position. It returns the selected user whose Title
        /// equals that run exactly, or null. It leaves the caret at firstSelection with nothing
        /// selected, which is why callers restore the caret or selection afterwards.
        /// </summary>
        private ADUser GetADUserFromCurrentPosition(int nCurrentPosition, out int firstSelection)
        {
            this.txtSelectedAccount.DeselectAll();
            firstSelection = 0;
            int lastSection = 0;
            // Get the last section
            if (!this.txtSelectedAccount.SelectionFont.Underline)
            {
                // When the caret position reads as not underlined, the next position is tried, so
                // a caret one position before an underlined run is treated as inside it.
                this.txtSelectedAccount.SelectionStart = nCurrentPosition + 1;
                if (this.txtSelectedAccount.SelectionFont.Underline)
                {
                    nCurrentPosition++;
                }
            }
            for (int i = nCurrentPosition; i <= this.txtSelectedAccount.Text.Length; i++)
            {
                this.txtSelectedAccount.SelectionStart = i;
                if (!this.txtSelectedAccount.SelectionFont.Underline)
                {
                    // lastSection is one before the first position that is not underlined, or the
                    // text length when the run reaches the end.
                    lastSection = i - 1;
                    break;
                }
                else if (i == this.txtSelectedAccount.Text.Length)
                {
                    lastSection = i;
                }
            }


            // Get the first section
            for (int i = nCurrentPosition; i >= 0; i--)
            {
                this.txtSelectedAccount.SelectionStart = i;
                if (!this.txtSelectedAccount.SelectionFont.Underline)
                {
                    firstSelection = i;
                    break;
                }
            }
            // For Ann in " Ann ; ", the probes stop at 1 and 4, so Substring(1, 3) gives "Ann".
            // From position 5, lastSection is 4 and firstSelection is 5, so null comes back. An
            // underlined run whose text matches no selected Title also gives null.
            if (lastSection > firstSelection)
            {
                string displayName = this.txtSelectedAccount.Text.Substring(firstSelection, lastSection - firstSelection);
                if (displayName.Trim() != "")
                {
                    foreach (ADUser user in m_oListSelectedUsers)
                    {
                        if (user.Title == displayName)
                        {
                            return user;
                        }
                    }
                }
            }
            return null;
        }


        private void txtSelectedAccount_CursorChanged(object sender, System.EventArgs e)
        {
        }


        /// <summary>
        /// When user click the Name link will select the whole name.
        /// </summary>
        private void txtSelectedAccount_Click(object sender, System.EventArgs e)
        {
            int firstSelection;
            // Clicking anywhere inside an underlined name selects all of it.
            ADUser user = this.GetADUserFromCurrentPosition(this.txtSelectedAccount.SelectionStart, out firstSelection);
            if (user == null)
            {
                return;
            }
            this.txtSelectedAccount.DeselectAll();
            this.txtSelectedAccount.SelectionStart = firstSelection;
            this.txtSelectedAccount.SelectionLength = user.Title.Length;
            // With HideSelection false, the highlight stays visible after focus leaves the box,
            // for this and every later selection.
            this.txtSelectedAccount.HideSelection = false;
        }

        private void txtSelectedAccount_TextChanged(object sender, System.EventArgs e)
        {
            // Programmatic redraws set m_bForceTextChange, so only other changes, such as typing,
            // reach the parent. Handlers receive null as EventArgs.
            if (m_bForceTextChange)
            {
                return;
            }
            // Call the main form layout to allow save
            if (ControlValuedChange != null)
            {
                ControlValuedChange(this, null);
            }
        }

        #endregion Private Function




        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The finally runs base.Dispose even if disposing the components throws.
            try
            {
                if (disposing)
                {
                    if (components != null)
                    {
                        components.Dispose();
                    }
                }
            }
            finally
            {
                base.Dispose(disposing);
            }

        }



        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SelecPeopleOrGroup));
            this.m_oErrorProvider = new System.Windows.Forms.ErrorProvider(this.components);
            this.btnCheck = new System.Windows.Forms.Button();
            this.txtSelectedAccount = new System.Windows.Forms.RichTextBox();
            this.label1 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.m_oErrorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // m_oErrorProvider
            // 
            this.m_oErrorProvider.ContainerControl = this;
            // 
            // btnCheck
            // 
            this.btnCheck.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCheck.Image = ((System.Drawing.Image)(resources.GetObject("btnCheck.Image")));
            this.btnCheck.Location = new System.Drawing.Point(587, 0);
            this.btnCheck.Name = "btnCheck";
            this.btnCheck.Size = new System.Drawing.Size(25, 25);
            this.btnCheck.TabIndex = 2;
            this.btnCheck.UseVisualStyleBackColor = true;
            this.btnCheck.Click += new System.EventHandler(this.btnCheck_Click);
            // 
            // txtSelectedAccount
            // 
            this.txtSelectedAccount.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtSelectedAccount.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtSelectedAccount.Location = new System.Drawing.Point(-1, 0);
            this.txtSelectedAccount.Name = "txtSelectedAccount";
            this.txtSelectedAccount.Size = new System.Drawing.Size(588, 25);
            this.txtSelectedAccount.TabIndex = 1;
            this.txtSelectedAccount.Text = "";
            this.txtSelectedAccount.Click += new System.EventHandler(this.txtSelectedAccount_Click);
            this.txtSelectedAccount.CursorChanged += new System.EventHandler(this.txtSelectedAccount_CursorChanged);
            this.txtSelectedAccount.TextChanged += new System.EventHandler(this.txtSelectedAccount_TextChanged);
            this.txtSelectedAccount.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtSelectedAccount_KeyDown);
            this.txtSelectedAccount.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtSelectedAccount_KeyPress);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.ForeColor = System.Drawing.Color.Red;
            this.label1.Location = new System.Drawing.Point(3, 32);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(75, 13);
            this.label1.TabIndex = 3;
            this.label1.Text = "Error Message";
            // 
            // SelecPeopleOrGroup
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.label1);
            this.Controls.Add(this.txtSelectedAccount);
            this.Controls.Add(this.btnCheck);
            this.Name = "SelecPeopleOrGroup";
            this.Size = new System.Drawing.Size(614, 27);
            ((System.ComponentModel.ISupportInitialize)(this.m_oErrorProvider)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
