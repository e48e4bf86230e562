/*
 * Describes where a mapped value comes from, as a source type plus static and display names, and
 * converts it to and from bracketed placeholder text. GetDisplayedText wraps the name in the
 * brackets of its type, and the string constructor parses such text back. For example, a
 * BatchValue named "Id" shows as "<Id>", and new SourceField("<Id>") gives BatchValue with both
 * names "Id". SubDocIndexField text parses back as DocIndexField, since both use braces.
 */
using System;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace RENVORIA.SharedComponent.CustomMapping
{
    /// <summary>
    /// When serialized as the XML root, the element is named MappingField.
    /// </summary>
    [Serializable]
    [XmlRoot(ElementName = "MappingField")]
    public class SourceField
    {
        /// <summary>
        /// Format strings for string.Format, where doubled braces are literal. With name "Id",
        /// these give "{Id}", "{$Id}", "&lt;Id&gt;", "&lt;$Id&gt;" and "[Id]".
        /// </summary>
        public const string c_strDisplayFormatDocField = "{{{0}}}";
        public const string c_strDisplayFormatDocVariable = "{{${0}}}";
        public const string c_strDisplayFormatBatchValue = "<{0}>";
        public const string c_strDisplayFormatBatchHistoryValue = "<${0}>";
        public const string c_strDisplayFormatSystemValue = "[{0}]";

        /// <summary>
        /// Prefixes and suffixes that BuildReleaseValueFromDisplayedText tests, matching the
        /// formats above.
        /// </summary>
        public const string c_strBatchValueStart = "<";
        public const string c_strBatchFieldStart = "{#";
        public const string c_strStepHistoryValueStart = "<$";
        public const string c_strDocFieldStart = "{";
        public const string c_strDocVariableStart = "{$";
        public const string c_strSystemValueStart = "[";
        public const string c_strBatchValueEnd = ">";
        public const string c_strDocumentValuesEnd = "}";
        public const string c_strSystemValueEnd = "]";


        /// <summary>
        /// For text constants, DisplayName turns this entity back into a plain space.
        /// </summary>
        public const string c_strSpaceBarHTMLCode = "&nbsp;";  

        /// <summary>
        /// StaticName starts as "", so DisplayName reads "" for this text constant.
        /// </summary>
        public SourceField()
        {
            this.StaticName = "";
            this.DisplayName = "";
            this.Type = SourceFieldType.TextConstant;
        }
        /// <summary>
        /// Type is set first. For a TextConstant, the given display name is later overridden on
        /// read, because the DisplayName getter rebuilds it from StaticName.
        /// </summary>
        public SourceField(string strStaticName, string strDisplayName, SourceFieldType oSourceType)
        {
            this.Type = oSourceType;
            this.StaticName = strStaticName;
            this.DisplayName = strDisplayName;
        }
        /// <summary>
        /// Trace for "a&amp;nbsp;b": it is a TextConstant and StaticName is still null, so
        /// DisplayName reads "a&amp;nbsp;b" and is copied into StaticName; later reads of
        /// DisplayName then give "a b".
        /// </summary>
        public SourceField( string strDisplayText )
        {
            BuildReleaseValueFromDisplayedText( strDisplayText );
        }

        public SourceFieldType Type { get; set; }
        public string StaticName { get; set; }

        private string m_strDisplayName = "";
        public string DisplayName
        {
	        get 
	        { 
		        // For text constants, each read overwrites the stored value from StaticName, so a
		        // set DisplayName is ignored while StaticName is not null.
		        if( Type == SourceFieldType.TextConstant ) 
                {
                    if (StaticName != null)
                    {
                        m_strDisplayName = StaticName.Replace(c_strSpaceBarHTMLCode, " ");
                    }
                }
                
                return m_strDisplayName;                
	        }
	        set 
	        { 
                m_strDisplayName = value;
	        }

        }
        public string GetDisplayedText()
        {
            string strDisplayedText = string.Empty;

            switch (this.Type)
            {
                case SourceFieldType.BatchValue:
                    strDisplayedText = string.Format(c_strDisplayFormatBatchValue, this.DisplayName);
                    break;

                case SourceFieldType.DocVariable:
                    strDisplayedText = string.Format(c_strDisplayFormatDocVariable, this.DisplayName);
                    break;

                case SourceFieldType.DocIndexField:
                    strDisplayedText = string.Format(c_strDisplayFormatDocField, this.DisplayName);
                    break;

                case SourceFieldType.System:
                    strDisplayedText = string.Format(c_strDisplayFormatSystemValue, this.DisplayName);
                    break;

                case SourceFieldType.StepHistory:
                    // StepHistory and SubDocIndexField format StaticName, while the other types
                    // use DisplayName. Text constants fall to the default and return DisplayName
                    // unbracketed.
                    strDisplayedText = string.Format(c_strDisplayFormatBatchHistoryValue, this.StaticName);
                    break;

                case SourceFieldType.SubDocIndexField:
                    strDisplayedText = string.Format(c_strDisplayFormatDocField, this.StaticName);
                    break;

                default:
                    strDisplayedText = this.DisplayName;
                    break;
            }
            return strDisplayedText;
        }

        /// <summary>
        /// Parses a bracketed placeholder back into a type and name; text that matches no form
        /// becomes a text constant. A null argument throws. The "{$" test must stay ahead of "{" and
        /// "<$" ahead of "<", or document variables and steps would parse as index fields and batch
        /// values.
        /// </summary>
        void BuildReleaseValueFromDisplayedText(string strDisplayedText)
        {
            if (strDisplayedText.StartsWith(c_strStepHistoryValueStart) && strDisplayedText.EndsWith(c_strBatchValueEnd))
            {
                this.Type = SourceFieldType.StepHistory;
                // Drops the two-character prefix and the one-character suffix; "<$Scan>" has
                // length 7, and Substring(2, 4) gives "Scan".
                this.DisplayName = strDisplayedText.Substring(2, strDisplayedText.Length - 3);
            }
            else if (strDisplayedText.StartsWith(c_strBatchValueStart) && strDisplayedText.EndsWith(c_strBatchValueEnd))
            {
                this.Type = SourceFieldType.BatchValue;
                this.DisplayName = strDisplayedText.Substring(1, strDisplayedText.Length - 2);
            }
            else if (strDisplayedText.StartsWith(c_strDocVariableStart) && strDisplayedText.EndsWith(c_strDocumentValuesEnd))
            {
                this.Type = SourceFieldType.DocVariable;
                this.DisplayName = strDisplayedText.Substring(2, strDisplayedText.Length - 3);
            }
            else if (strDisplayedText.StartsWith(c_strDocFieldStart) && strDisplayedText.EndsWith(c_strDocumentValuesEnd))
            {
                this.Type = SourceFieldType.DocIndexField;
                this.DisplayName = strDisplayedText.Substring(1, strDisplayedText.Length - 2);
            }
            else if (strDisplayedText.StartsWith(c_strSystemValueStart) && strDisplayedText.EndsWith(c_strSystemValueEnd))
            {
                this.Type = SourceFieldType.System;
                this.DisplayName = strDisplayedText.Substring(1, strDisplayedText.Length - 2);
            }
            else
            {
                this.Type = SourceFieldType.TextConstant;
                this.DisplayName = strDisplayedText;
            }

            // Put display name in Static Name as well
            this.StaticName = this.DisplayName;
        }
    }
}
