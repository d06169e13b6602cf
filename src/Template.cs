/*
 * Builds merged text from a template whose content holds column placeholders and child-template
 * Guids, filling it from data rows. SubstituteContent emits one copy of the content per row. It
 * first replaces each child Guid with that child's own output, found recursively through the
 * DataRelation linking this table to the child's table. It then replaces column names with escaped
 * cell values. Dispose releases the whole tree of child templates and their item tables.
 */
using System;
using System.Windows.Forms;
using System.Collections;
using System.Data;
using System.Resources;
using Janus.Windows.UI.CommandBars;
using Janus.Windows.UI;
using TXTextControl;
using TXTextControl.Tools;


namespace PritaTec
{
    class Template : IDisposable
    {
        private Guid _id;
        private string _content;
        private ItemsTable _itemsDataTable;
        /// <summary>
        /// Child Template objects, each tied by a DataSet relation to this template's table.
        /// </summary>
        private ArrayList _childTemplates;


        public Template()
        {
        }


        public Template(Guid _id, string _content, ItemsTable _itemsDataTable, ArrayList _childTemplates)
        {
            this._id = _id;
            this._content = _content;
            this._itemsDataTable = _itemsDataTable;
            this._childTemplates = _childTemplates;
        }


        /// <summary>
        /// Returns the concatenated output for all rows, and an empty builder when dataRows is
        /// empty.
        /// </summary>
        public System.Text.StringBuilder SubstituteContent(DataRow[] dataRows)
        {
            System.Text.StringBuilder sb= new System.Text.StringBuilder();
            System.Text.StringBuilder contentProcessed;
            DataRelation dr;
            string contentProcesedString;
            foreach (DataRow row in dataRows)
            {
                contentProcessed = new System.Text.StringBuilder(_content);
                SptTextControl.SptTxControlLastCreated.OnMergeProgress();
                // Child templates are substituted before the columns. Column names are therefore
                // also matched inside the text a child inserted.
                foreach (Template template in _childTemplates)
                {
                    dr = null;
                    // Searches for the relation whose parent is this template's table and whose
                    // child is the child template's table. The first match found wins.
                    foreach (DataRelation dr2 in ItemsDataTable.Table.DataSet.Relations)
                    {
                        if (dr2.ChildTable == template.ItemsDataTable.Table && dr2.ParentTable == ItemsDataTable.Table)
                        {
                            dr = dr2;
                            break;
                        }
                    }
                    // Without a matching relation, the child rows cannot be found, so merging
                    // stops with an exception.
                    if (dr == null) throw new NullReferenceException("Dziwna rzecz, nie znaleziono relacji dla tej podtabeli :/");
                    contentProcesedString = template.SubstituteContent(row.GetChildRows(dr)).ToString();
                   
                    contentProcessed = contentProcessed.Replace(template.Id.ToString(), contentProcesedString);
                }
                // Each placeholder is matched in its shown form, upper case and lower case. A name
                // stored with "&" is searched for as "&amp;" because the content is XML text.
                foreach (ItemColumn column in _itemsDataTable)
                {
                    contentProcessed = contentProcessed.Replace(column.ShowName.Replace("&", "&amp;"), replaceEnters(row[column.DataColumn]));
                    contentProcessed = contentProcessed.Replace(column.ShowName.ToUpper().Replace("&", "&amp;"), replaceEnters(row[column.DataColumn].ToString().ToUpper()));
                    contentProcessed = contentProcessed.Replace(column.ShowName.ToLower().Replace("&", "&amp;"), replaceEnters(row[column.DataColumn]).ToLower());
                }
                sb = sb.Append(contentProcessed);
            }
            return sb;
        }

        /// <summary>
        /// Writes backslash and braces of a data value as RTF text: \\, \{ and \}.
        /// </summary>
        internal static string EscapeRtf(string s)
        {
            return s.Replace("\\", "\\\\").Replace("{", "\\{").Replace("}", "\\}");
        }

        /// <summary>
        /// Example: "a{b}\nc" becomes "a\{b\}\par c". Escaping runs before "\par " is added, so its
        /// backslash is not doubled. "\r" is left unchanged.
        /// </summary>
        private string replaceEnters(object value)
        {
            // The value goes into the XML form of rich text: RTF escapes first, then XML escapes.
            string s = EscapeRtf(value.ToString()).Replace("&", "&amp;").Replace("<", "&lt;").Replace(">", "&gt;");
            if (s.IndexOf("\n") > -1)
            {
                s = s.Replace("\n", "\\par ");
            }
            return s;
        }


        public Guid Id
        {
            get
            {
                return _id;
            }
            set
            {
                _id = value;
            }
        }

        public string Content
        {
            get
            {
                return _content;
            }
            set
            {
                _content = value;
            }
        }

        public ItemsTable ItemsDataTable
        {
            get
            {
                return _itemsDataTable;
            }
            set
            {
                _itemsDataTable = value;
            }
        }

        public ArrayList ChildTemplates
        {
            get
            {
                return _childTemplates;
            }
            set
            {
                _childTemplates = value;
            }
        }

        /// <summary>
        /// Disposes every child template recursively, then this template's items table. The
        /// instance is unusable afterwards because its fields are null.
        /// </summary>
        public void Dispose()
        {
            if (_content != null) _content = null;
            if (_childTemplates != null)
            {
                foreach (Template item in _childTemplates)
                {
                    item.Dispose();
                }
                _childTemplates.Clear();
                _childTemplates = null;
            }
            if (_itemsDataTable != null)
            {
                _itemsDataTable.Dispose();
                _itemsDataTable = null;
            }
        }
    }
}
