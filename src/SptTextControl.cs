/*
 * Merges a rich-text template with rows of a DataSet, including detail tables linked by relations,
 * and reloads the result into the editor. SetDataSource builds the ItemsTable tree of columns and
 * detail tables. MergeAll saves the document as RTF, turns it into XML with RtfToXmlBuilder, cuts
 * out one Template per repeating region, fills them from the rows and loads the RTF built back
 * from the XML. The pre-merge RTF kept in _template lets UnMerge restore the template, and
 * CreateAndRememberTemplate keeps the cut templates so later data sets can be merged into the same
 * layout. Saving and loading go through TemplateWrapper or files, and the RTF snapshot taken at
 * each save or load is what IsDirty compares against.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Runtime.InteropServices;
using TXTextControl;
using TextControl=TXTextControl.TextControl;
using DesignerSerializationVisibilityAttribute=System.ComponentModel.DesignerSerializationVisibilityAttribute;
using DesignerSerializationVisibility=System.ComponentModel.DesignerSerializationVisibility;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace PritaTec
{
    /// <summary>
    /// Keeps one data source, one template snapshot and one merge state per control, so
    /// SetDataSource, MergeAll and UnMerge all act on shared fields.
    /// </summary>
    public class SptTextControl : TextControl
    {
        public event EventHandler NewDocumentCreated;
        public event EventWithStringHandler DocumentSavedInFile;
        public event EventWithGuidHandler DocumentSavedInDb;
        public event MergeProgressEvent MergeProgress;

        /// <summary>
        /// Raises MergeProgress with the total from CountAmount and the running count; the count
        /// field only advances while a handler is attached.
        /// </summary>
        internal void OnMergeProgress()
        {
            if (MergeProgress != null)
            {
                current++;
                MergeProgress(this, new MergeProgessArgument(amount, current));
            }
        }

        private DataSet _dataSource;
        private ItemsTable _mainItemsTable;

        private string _mainTable;
        /// <summary>
        /// RTF of the document as it was before the last merge; UnMerge reloads it.
        /// </summary>
        private string _template;
        private TemplateWrapper _wrapper;
        private Guid _currentDocumentId;
        private Guid _groupID;
        private string _fileName;
        private string _description;
        private bool _isDefault;
        private bool _isMerged;
        private StreamType _stramType;
        /// <summary>
        /// TableNumber markers of the detail tables attached directly to the main table, filled by
        /// SetTableNumbers.
        /// </summary>
        private ArrayList _tableNumbers;
        private LastSaveOpenTypeEnum _lastSaveOpenType;
        private bool _replaceUnused;

        /// <summary>
        /// XML form of the template; after SearchForTemplates, each top-level repeating region in
        /// its Xml is replaced by the Guid string of its Template.
        /// </summary>
        private RtfToXmlBuilder _xmlTables;
        /// <summary>
        /// Top-level Template fragments cut from _xmlTables.Xml; nested regions live in their
        /// ChildTemplates.
        /// </summary>
        private ArrayList _mainTemplate;
        /// <summary>
        /// When true, MergeAll reuses _xmlTables and _mainTemplate instead of re-reading the
        /// document, and SetDataSource rebinds the existing ItemsTable tree instead of building a
        /// new one.
        /// </summary>
        private bool _isRemeberingTemplates;
        private bool _dirtyDocument;

        /// <summary>
        /// Merge progress total and running count, both reset at the start of MergeAll.
        /// </summary>
        private int amount;
        private int current;
        /// <summary>
        /// RTF snapshot taken after the last load or save; IsDirty compares the current document
        /// against it.
        /// </summary>
        private string _loadedData;

        /// <summary>
        /// Last constructed instance, exposed through SptTxControlLastCreated; every new control
        /// overwrites it.
        /// </summary>
        private static SptTextControl _lastCreated = null;

        public SptTextControl()
            : base()
        {
            _currentDocumentId = Guid.Empty;
            _fileName = null;
            _isDefault = false;
            _isMerged = false;
            _stramType = StreamType.RichTextFormat;
            _lastSaveOpenType = LastSaveOpenTypeEnum.Unkown;
            _replaceUnused = false;
            amount = 0;
            current = 0;
            _dirtyDocument = false;
            _lastCreated = this;

            // Each click on the editor switches the input language to the Polish programmer layout
            // when that layout is installed.
            this.Click += (sender, e) => EnsurePolishLanguage();
        }

        #region DataSourceChanged

        public event EventHandler DataSourceChanged;

        public void OnDataSourceChanged()
        {
            if (DataSourceChanged != null)
                DataSourceChanged(this, new EventArgs());
        }

        #endregion

        /// <summary>
        /// The DataTableCollection indexer returns null for an unknown name, which selects the
        /// branch that clears the data source; _mainTable keeps its old value in that case.
        /// </summary>
        public void SetDataSource(DataSet dataSet, string mainTable)
        {
            if (dataSet.Tables[mainTable] != null)
            {
                // In normal mode a new ItemsTable tree is built from the main table and listeners
                // are told the source changed.
                if (!_isRemeberingTemplates)
                {
                    _dataSource = dataSet;
                    _mainTable = mainTable;
                    _mainItemsTable = new ItemsTable(_dataSource.Tables[_mainTable], null, null, null);
                    SetTableNumbers();

                    OnDataSourceChanged();
                }
                else
                {
                    // In remembering mode the cut templates still point at the old ItemsTable
                    // tree, so it is rebound by name; the new DataSet must use the same table,
                    // column and relation names, and DataSourceChanged is not raised.
                    _dataSource = dataSet;
                    _mainTable = mainTable;
                    UpdateDataSource(_mainItemsTable, null);
                }
            }
            else
            {
                _dataSource = null;
                _mainItemsTable = null;
                OnDataSourceChanged();
            }
        }

        /// <summary>
        /// Walks the existing ItemsTable tree and points every table, column and relation at the
        /// objects of the new _dataSource, matching them by name.
        /// </summary>
        private void UpdateDataSource(ItemsTable itemsTable, DataRelation relation)
        {
            //jeżli to jest tabela główna, to po prostu przypisuję jej nową tabelę
            if (itemsTable.ParentColumn == null && itemsTable.ChildColumn == null)
            {
                // A table with neither parent nor child column is the main one and takes the table
                // named by _mainTable.
                itemsTable.Table = _dataSource.Tables[_mainTable];
            }
            //wpp muszę znaleźć nową tabelę dla danego rodzica
            else
            {
                // Only the first column pair of the relation is used as the parent–child key.
                itemsTable.ParentColumn = relation.ParentColumns[0];
                itemsTable.ChildColumn = relation.ChildColumns[0];
                itemsTable.Table = relation.ChildTable;
            }

            //w rodzinie tabel określonej przez obecny ItemTable wyszukuję kolumny po nazwach ColumnName
            foreach (ItemColumn itemColumn in itemsTable)
            {
                // A column with no same-named column in the new table keeps its previous
                // DataColumn.
                foreach (DataColumn datacolumn in itemsTable.Table.Columns)
                {
                    if (itemColumn.DataColumn.ColumnName == datacolumn.ColumnName)
                    {
                        itemColumn.DataColumn = datacolumn;
                        break;
                    }
                }

                if (itemColumn.ItemsTable != null)
                {
                    // The first relation whose first child column has the same name is taken; if
                    // none matches, the previous relation stays and is used for the recursion.
                    foreach (DataRelation dataRel in _dataSource.Relations)
                    {
                        if (dataRel.ChildColumns[0].ColumnName == itemColumn.DataRelation.ChildColumns[0].ColumnName)
                        {
                            itemColumn.DataRelation = dataRel;
                            break;
                        }
                    }
                    UpdateDataSource(itemColumn.ItemsTable, itemColumn.DataRelation);
                }
            }
        }

        private void SetTableNumbers()
        {
            _tableNumbers = new ArrayList();
            setTableNumbers(_mainItemsTable);
        }

        /// <summary>
        /// Visits only the columns of the given table, so detail tables nested deeper than the main
        /// table's direct children are not recorded.
        /// </summary>
        private void setTableNumbers(ItemsTable table)
        {
            foreach (ItemColumn ic in table)
            {
                if (ic.ItemsTable != null)
                {
                    _tableNumbers.Add(ic.ItemsTable.TableNumber);
                }
            }
        }

        /// <summary>
        /// Resets content, margins, page size, colours and font, and clears the document id and
        /// file name, so the next database save creates a new record.
        /// </summary>
        public void CleanDocument()
        {
            ResetContents();
            ResetPageMargins();
            ResetPageSize();
            this.ResetBackColor();
            this.ResetFont();
            this.Select();

            _dirtyDocument = false;
            _currentDocumentId = Guid.Empty;
            _stramType = StreamType.RichTextFormat;
            FileName = null;
            this.Name = null;

            // The font is forced both on the control and on a select-all selection so that
            // existing text and new typing both use Times New Roman 12.
            this.Font = new Font("Times New Roman", 12f);

            this.SelectAll();
            if (this.Selection != null)
            {
                this.Selection.FontName = "Times New Roman";
                // Collapses the selection to the start and raises InputPositionChanged so that
                // toolbars bound to the caret refresh.
                this.Select(0, 0);
                this.OnInputPositionChanged(new EventArgs());
            }

            if (NewDocumentCreated != null)
                NewDocumentCreated(this, EventArgs.Empty);
        }

        /// <summary>
        /// Serialises the whole document to an RTF string with the current margins and page size;
        /// this string is the merge input, the database payload and the dirty-check snapshot.
        /// </summary>
        public string GetPages()
        {
            string data;
            SaveSettings saveSettings = new TXTextControl.SaveSettings();
            saveSettings.PageMargins = this.PageMargins;
            saveSettings.PageSize = this.PageSize;

            this.Save(out data, StringStreamType.RichTextFormat, saveSettings);

            return data;
        }

        /// <summary>
        /// The string is passed by ref because replacePolishChars rewrites the caller's copy;
        /// UnMerge passes _template, so the stored template gets the same rewrite.
        /// </summary>
        public void SetPages(ref string data)
        {
            LoadSettings loadSettings = new TXTextControl.LoadSettings();

            replacePolishChars(ref data);

            EnsurePolishLanguage();
            this.Load(data, StringStreamType.RichTextFormat, loadSettings);

            // Load stores the document's margins and page size in loadSettings, so they are copied
            // back onto the control afterwards.
            this.PageMargins = loadSettings.PageMargins;
            this.PageSize = loadSettings.PageSize;

            Refresh();
        }

        /// <summary>
        /// Rewrites every occurrence of the RTF token fcharset0 to fcharset238 anywhere in the
        /// string, not only in the font table.
        /// </summary>
        private void replacePolishChars( ref string data)
        {
            data = data.Replace("fcharset0", "fcharset238");
        }

        /// <summary>
        /// Depth-first, parent before children; addFirst only controls whether the root itself is
        /// added, and its descendants are always collected. Example: main M with detail A, and A
        /// with detail B, gives [M, A, B] with addFirst true and [A, B] with false.
        /// </summary>
        private ArrayList GetAllItemsTables(ItemsTable parentItemsTable, ArrayList itemsTables, bool addFirst)
        {
            if (addFirst)
            {
                itemsTables.Add(parentItemsTable);
            }
            foreach (ItemColumn itColumn in parentItemsTable)
            {
                if (itColumn.ItemsTable != null)
                {
                    itemsTables = GetAllItemsTables(itColumn.ItemsTable, itemsTables, true);
                }
            }
            return itemsTables;

        }

        /// <summary>
        /// Returns the ShowName of every column in the whole tree in depth-first order, duplicates
        /// included; SetDataSource must have found the main table first, because the walk starts
        /// from _mainItemsTable.
        /// </summary>
        public ArrayList SearchingColumnNames()
        {
            ArrayList itemsTables = null;
            itemsTables = GetAllItemsTables(_mainItemsTable, new ArrayList(), true);
            ArrayList temp = new ArrayList();
            foreach (ItemsTable itemsTable in itemsTables)
            {
                foreach (ItemColumn itemColumn in itemsTable)
                {
                    temp.Add(itemColumn.ShowName);
                }
            }
            return temp;
        }

        /// <summary>
        /// For the root call (null) it searches _xmlTables.Xml for every table in the tree; for a
        /// child call it searches only the parent template's Content, using only the tables below
        /// that template's items table.
        /// </summary>
        private void SearchForTemplates(Template parentTemplate)
        {
            bool addFirst = false;
            if (parentTemplate == null)
                addFirst = true;
            else
                addFirst = false;

            ArrayList itemsTables = null;
            if (parentTemplate == null)
                itemsTables = GetAllItemsTables(_mainItemsTable, new ArrayList(), addFirst);
            else
                itemsTables = GetAllItemsTables(parentTemplate.ItemsDataTable, new ArrayList(), addFirst);

            foreach (ItemsTable itemsTable in itemsTables)
            {
                ArrayList showNames = new ArrayList();
                foreach (ItemColumn itColumn in itemsTable)
                {
                    showNames.Add(itColumn.ShowName);
                }

                // GetRows receives the column show names of one items table and returns the text
                // fragments to turn into templates.
                ArrayList xmls = null;
                if (parentTemplate == null)
                    xmls = _xmlTables.GetRows(showNames, _xmlTables.Xml);
                else
                    xmls = _xmlTables.GetRows(showNames, parentTemplate.Content);

                if (xmls.Count > 0)
                {
                    foreach (string tempStr in xmls)
                    {
                        // Each fragment gets a fresh Guid that stands in for it in the parent text
                        // until MergeAll replaces that key with the merged content.
                        Guid key = System.Guid.NewGuid();
                        Template temp = new Template(key, tempStr, itemsTable, new ArrayList());

                        if (parentTemplate == null)
                        {
                            _mainTemplate.Add(temp);
                            // String.Replace swaps every identical occurrence of the fragment for
                            // this key, and tables later in the list search text where earlier
                            // fragments are already keys.
                            _xmlTables.Xml = _xmlTables.Xml.Replace(tempStr, key.ToString());
                        }
                        else
                        {
                            parentTemplate.ChildTemplates.Add(temp);
                            parentTemplate.Content = parentTemplate.Content.Replace(tempStr, key.ToString());
                        }
                        // The recursion runs after the fragment has been cut, so nested regions
                        // are found inside temp.Content and replaced there, not in the parent
                        // text.
                        SearchForTemplates(temp);
                    }
                }
            }
        }

        /// <summary>
        /// Takes the RTF snapshot that UnMerge restores, builds the XML from it and cuts a new set
        /// of top-level templates.
        /// </summary>
        private void excludeTemplates()
        {
            _template = GetPages();
            _xmlTables = new RtfToXmlBuilder(new StringBuilder(_template));
            _xmlTables.BuildXml();

            _mainTemplate = new ArrayList();
            SearchForTemplates(null);
        }

        private void CountAmount(ArrayList templates)
        {
            foreach (Template t in templates)
            {
                CountAmount(t);
            }
        }

        /// <summary>
        /// Adds every row of the template's table, and then of its children. The whole detail table
        /// is counted, not only the rows of one parent: main 3 rows plus detail 10 rows gives 13.
        /// </summary>
        private void CountAmount(Template t)
        {
            amount += t.ItemsDataTable.Table.Rows.Count;
            foreach (Template child in t.ChildTemplates)
            {
                CountAmount(child);
            }
        }

        public void MergeAll()
        {
            // Returns silently when no main table or no data source is known, or the data source
            // lacks the main table.
            if (_mainTable == null || _dataSource == null || _dataSource.Tables[_mainTable] == null) return;
            // In remembering mode the document is not re-read, so the earlier cut templates are
            // filled again and _template keeps the earlier snapshot.
            if (!_isRemeberingTemplates)
            {
                excludeTemplates();
            }
            current = 0;
            amount = 0;
            CountAmount(_mainTemplate);

            string newString;

            string xml = _xmlTables.Xml;
            foreach (Template temp in _mainTemplate)
            {
                // Select() with no filter returns all rows in table order; each top-level key in
                // the XML is replaced by the content its template builds from those rows.
                xml = xml.Replace(temp.Id.ToString(), temp.SubstituteContent(temp.ItemsDataTable.Table.Select()).ToString());
            }
            newString = _xmlTables.GetRtf(xml);
            newString = replaceUnused(newString);
            // When the merge yields an empty result, the document and the IsMerged flag stay as
            // they were and an information message is shown.
            if (newString.Length > 0)
            {
                SetPages(ref newString);

                this._isMerged = true;
                OnMergedChanged();
            }
            else
            {
                MessageBox.Show("Nie ma danych do podstawienia.", Utils.LibraryName, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// When ReplaceUnused is on, removes every span from "[#" to the next "]". Example: "A
        /// [#Name] B" becomes "A  B".
        /// </summary>
        private string replaceUnused(string data)
        {
            if (_replaceUnused)
            {
                int fromPos = 0;
                int toPos = 0;

                while (true)
                {
                    fromPos = data.IndexOf("[#", fromPos);
                    if (fromPos > -1)
                    {
                        // An "[#" with no closing "]" after it is left in place and the scan moves
                        // on.
                        toPos = data.IndexOf(']', fromPos + 1);
                        if (toPos > -1)
                        {
                            string stringPos = data.Substring(fromPos, toPos - fromPos + 1);
                            // Replace removes all identical copies of the placeholder at once, so
                            // a repeated placeholder costs only one pass.
                            data = data.Replace(stringPos, "");
                            toPos = fromPos + 1;
                            // The next span may now start at fromPos, so it is searched again.
                            continue;
                        }
                        fromPos++;
                    }
                    else
                    {
                        break;
                    }
                }
            }
            return data;
        }

        /// <summary>
        /// Older merge: for each main row it copies the whole template RTF, replaces column show
        /// names with that row's values, expands detail tables with MergeData and appends the
        /// copies one after another.
        /// </summary>
        [Obsolete("Zamiast tego używaj MergeAll()")]
        public void MergeAllDataFieldsShit()
        {
            if (_mainTable == null || _dataSource == null) return;
            if (_dataSource.Tables[_mainTable] == null) return;

            _template = GetPages();

            StringBuilder t;
            StringBuilder newData = new StringBuilder("");
            this.current = 0;
            amount = _dataSource.Tables[_mainTable].Rows.Count;
            foreach (DataRow datarow in _dataSource.Tables[_mainTable].Rows)
            {
                t = new StringBuilder(_template);
                foreach (ItemColumn ic in _mainItemsTable)
                {
                    if (ic.ItemsTable != null)
                    {
                        MergeData(ic.ItemsTable, datarow, ref t);
                    }
                    else
                    {
                        t = t.Replace(ic.ShowName, Template.EscapeRtf(datarow[ic.DataColumn].ToString()));
                    }
                }
                // This variant strips every bracketed span, "[#" or not, and keeps only the
                // literal "[Normal]".
                if (_replaceUnused)
                {
                    string data = t.ToString();
                    int fromPos = 0;
                    int toPos = 0;
                    string dataPos = null;

                    while (true)
                    {
                        fromPos = data.IndexOf('[', fromPos);
                        if (fromPos > -1)
                        {
                            toPos = data.IndexOf(']', fromPos + 1);
                            if (toPos > -1)
                            {
                                dataPos = data.Substring(fromPos, toPos - fromPos + 1);
                                if (dataPos != "[Normal]")
                                    data = data.Replace(dataPos, "");
                                toPos = fromPos + 1;
                                if (dataPos != "[Normal]") continue;
                            }
                            fromPos++;
                        }
                        else
                        {
                            break;
                        }
                    }
                    newData.Append(data);
                }
                else newData.Append(t);
                // Reports progress once per main row.
                OnMergeProgress();
            }

            string newString = newData.ToString();
            if (newString.Length > 0)
            {
                SetPages(ref newString);
                this._isMerged = true;
                OnMergedChanged();
            }
            else
            {
                MessageBox.Show("Nie ma danych do podstawienia.", Utils.LibraryName, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Finds the RTF table row that contains the detail table's TableNumber marker and replaces
        /// it with one copy per detail row.
        /// </summary>
        private void MergeData(ItemsTable itemsTable, DataRow parentRow, ref StringBuilder template)
        {
            //pozycja znacznika tabeli podrzędnej w szablonie
            string temp = template.ToString();
            int tableNumberPos = temp.IndexOf(itemsTable.TableNumber);

            if (tableNumberPos > -1)
            {
                int rowPos = 0;
                int prevRowPos = tableNumberPos;

                bool changed = true;
                int j;
                do
                {
                    // Searches back from the marker for "\trowd"; while a "\row" lies between that
                    // candidate and the current position, it moves the search further back.
                    rowPos = temp.LastIndexOf(@"\trowd", prevRowPos, prevRowPos);
                    if (rowPos < 0)
                    {
                        break;
                    }
                    j = temp.LastIndexOf(@"\row", prevRowPos, prevRowPos - rowPos); //szuka czy wczesniej nie było znacznika \row
                    if (j > -1)
                        prevRowPos = rowPos;//jak był to rowPos trochę bedzie dalej
                    else
                        changed = false;// jak nie było to wpp
                } while (changed);
                // No row start before the marker leaves the template unchanged.
                if (rowPos < 0) return;

                int rowPos2 = 0;
                int prevRowPos2 = tableNumberPos;

                changed = true;
                do
                {
                    // Searches forward for "\row"; when a "\trowd" lies between the start and that
                    // hit, it carries on searching after the hit.
                    rowPos2 = temp.IndexOf(@"\row", prevRowPos2);
                    if (temp.IndexOf(@"\trowd", prevRowPos2, rowPos2 - prevRowPos2) > -1)//znów szukam czyasem " w środku nie ma \trowd
                        prevRowPos2 = rowPos2 + 1;
                    else
                        changed = false;
                } while (changed);
                // The +4 is the length of "\row", so the row's closing control word is part of the
                // cut text.
                string originalPart = temp.Substring(rowPos, rowPos2 - rowPos + 4);
                // "\irow0" becomes a "[xxx]" slot filled with the data row index in each copy, and
                // "\lastrow" is dropped from every copy except the closing one.
                string oneRow = originalPart.Replace(@"\irow0", @"\irow[xxx]");
                string oneRow2 = oneRow.Replace(@"\lastrow", "");
                //updatedPart zawiera kopie rzędów - tyle ile jest potrzebnych
                string replacedItem = "";
                string updatedPart = "";
                int i = 0;
                // The closing copy is the parent's last own detail row; a parent with none gets no row.
                int last = itemsTable.Table.Rows.Count - 1;
                while (last > -1 && parentRow[itemsTable.ParentColumn].ToString() != itemsTable.Table.Rows[last][itemsTable.ChildColumn].ToString()) last--;
                for (i = 0; i < last; i++)
                {
                    DataRow row = itemsTable.Table.Rows[i];
                    // Parent and child key values are compared as strings, so only detail rows
                    // belonging to parentRow are copied by the loop.
                    if (parentRow[itemsTable.ParentColumn].ToString() != row[itemsTable.ChildColumn].ToString()) continue;
                    
                    replacedItem = oneRow2;
                    foreach (ItemColumn ic in itemsTable)
                    {
                        replacedItem = replacedItem.Replace(ic.ShowName, Template.EscapeRtf(row[ic.DataColumn].ToString()));
                    }
                    replacedItem = replacedItem.Replace("[xxx]", i.ToString());
                    // The marker is removed from every copy so that the row is not matched again.
                    replacedItem = replacedItem.Replace(itemsTable.TableNumber, "");
                    updatedPart += replacedItem;
                }
                //Tutaj przywracam znacznik \lastrow
                if (last > -1)
                {
                    replacedItem = oneRow;
                    foreach (ItemColumn ic in itemsTable)
                    {
                        replacedItem = replacedItem.Replace(ic.ShowName, Template.EscapeRtf(itemsTable.Table.Rows[i][ic.DataColumn].ToString()));
                    }
                    replacedItem = replacedItem.Replace("[xxx]", i.ToString());
                    replacedItem = replacedItem.Replace(itemsTable.TableNumber, "");
                    updatedPart += replacedItem;
                }

                // Replace swaps every identical occurrence of the original row text.
                template = template.Replace(originalPart, updatedPart);
            }
        }

        /// <summary>
        /// Reloads the pre-merge snapshot; MergeAll or CreateAndRememberTemplate must have run
        /// first, because _template is only set there or in the older merge.
        /// </summary>
        public void UnMerge()
        {
            SetPages(ref _template);
            this._isMerged = false;
            OnMergedChanged();
        }

        #region TemplateWrapper functions

        /// <summary>
        /// Cuts the templates once and keeps them, so each later SetDataSource and MergeAll pair
        /// merges a new data set into the same layout and UnMerge returns to this snapshot.
        /// </summary>
        public void CreateAndRememberTemplate()
        {
            excludeTemplates();
            _isRemeberingTemplates = true;
        }

        /// <summary>
        /// The next MergeAll re-reads the document and cuts new templates.
        /// </summary>
        public void ResetTemplates()
        {
            _isRemeberingTemplates = false;
            _xmlTables = null;
        }

        public bool IsRemeberingTemplates
        {
            get { return _isRemeberingTemplates; }
        }
        /// <summary>
        /// Guid.Empty means a new record and gets a fresh Guid; the event still carries the id
        /// passed in, so handlers that need the new id should read CurrentDocumentId.
        /// </summary>
        public void SaveTemplateInDB(Guid id, string name, string description, Guid group, bool isDefault)
        {
            if (id == Guid.Empty)
            {
                _currentDocumentId = Guid.NewGuid();
            }
            else
            {
                if (_currentDocumentId != id)
                {
                    _currentDocumentId = id;
                }
            }
            if (!Wrapper.SaveTemplateInDB(_currentDocumentId, name, description, group, isDefault, GetPages())) return;
            // For database documents the template name is kept in _fileName.
            _fileName = name;
            _description = description;
            _groupID = group;
            _isDefault = isDefault;
            _lastSaveOpenType = LastSaveOpenTypeEnum.Database;
            // The snapshot is taken after saving, so IsDirty is false right after a save.
            _loadedData = GetPages();

            if (DocumentSavedInDb != null)
            {
                DocumentSavedInDb(this, new EventArgsWithGuid(id));
            }
        }

        /// <summary>
        /// Reads the template record by its column names and loads the stored RTF; the casts for
        /// group id and default flag fail on DBNull values.
        /// </summary>
        public void LoadTemplateFromDB(Guid id)
        {
            DataRow datarow = Wrapper.LoadTemplateFromDB(id);
            string data = datarow["tem_Template"].ToString();
            _groupID = (Guid)datarow["tem_grpID"];
            _fileName = datarow["tem_Name"].ToString();
            _description = datarow["tem_Description"].ToString();
            _isDefault = (bool)datarow["tem_Default"];
            _currentDocumentId = id;
            _lastSaveOpenType = LastSaveOpenTypeEnum.Database;
            SetPages(ref data);
            // Snapshot taken after loading, so a freshly loaded template is not dirty; _stramType
            // is left as it was.
            _loadedData = GetPages();
        }

        /// <summary>
        /// Uses the format of the last file load, RTF by default.
        /// </summary>
        public void SaveTemplateToFile(string fileName)
        {
            SaveTemplateToFile(fileName, _stramType);
        }

        public void SaveTemplateToFile(string fileName, StreamType streamType)
        {
            SaveSettings saveSettings = new TXTextControl.SaveSettings();
            saveSettings.PageMargins = this.PageMargins;
            saveSettings.PageSize = this.PageSize;
            // FileName is not changed by saving, only the last save type and the snapshot.
            this.Save(fileName, streamType, saveSettings);
            _lastSaveOpenType = LastSaveOpenTypeEnum.File;
            _loadedData = GetPages();

            if (DocumentSavedInFile != null)
            {
                DocumentSavedInFile(this, new EventArgsWithString(fileName));
            }
        }

        public void LoadTemplate(string fileName)
        {
            LoadTemplate(fileName, StreamType.RichTextFormat);
        }

        /// <summary>
        /// FileInfo.Length throws when the file does not exist; an empty file gives a cleared
        /// document instead of a load.
        /// </summary>
        public void LoadTemplate(string fileName, StreamType streamType)
        {
            LoadSettings loadSettings = new TXTextControl.LoadSettings();

            if (new System.IO.FileInfo(fileName).Length == 0)
            {
                CleanDocument();
            }
            else
            {
                this.Load(fileName, streamType, loadSettings);

                this.PageMargins = loadSettings.PageMargins;
                // The page size is applied only when loading reported a non-default size; margins are
                // always applied.
                if (loadSettings.PageSize != new TXTextControl.PageSize())
                {
                    this.PageSize = loadSettings.PageSize;
                }
            }

            // Set after the load because CleanDocument clears FileName.
            this._fileName = fileName;
            this._lastSaveOpenType = LastSaveOpenTypeEnum.File;
            _stramType = streamType;
            _loadedData = GetPages();
        }

        /// <summary>
        /// Picks the load format from the extension, compared in lower case, so "A.RTF" loads as
        /// RTF; ".docx" and any other extension use InternalFormat.
        /// </summary>
        public void LoadFile(string fileName)
        {
            System.IO.FileInfo fileInfo = new System.IO.FileInfo(fileName);
            switch (fileInfo.Extension.ToLower())
            {
                case ".rtf":
                    LoadTemplate(fileName, StreamType.RichTextFormat);
                    _stramType = StreamType.RichTextFormat;
                    break;
                case ".html":
                    LoadTemplate(fileName, StreamType.HTMLFormat);
                    _stramType = StreamType.HTMLFormat;
                    break;
                case ".htm":
                    LoadTemplate(fileName, StreamType.HTMLFormat);
                    _stramType = StreamType.HTMLFormat;
                    break;
                case ".doc":
                    LoadTemplate(fileName, StreamType.MSWord);
                    _stramType = StreamType.MSWord;
                    break;
                default:
                    LoadTemplate(fileName, StreamType.InternalFormat);
                    _stramType = StreamType.InternalFormat;
                    break;
            }
        }

        #endregion

        public string MainTable
        {
            get { return _mainTable; }
            set { _mainTable = value; }
        }

        /// <summary>
        /// Created on first use from TemplateWrapper.GetInstance and then reused.
        /// </summary>
        private TemplateWrapper Wrapper
        {
            get
            {
                if (_wrapper == null)
                    _wrapper = TemplateWrapper.GetInstance();
                return _wrapper;
            }
        }

        public DataSet DataSource
        {
            get { return _dataSource; }
        }

        internal ItemsTable ColumnList
        {
            get { return _mainItemsTable; }
        }

        /// <summary>
        /// Reads and writes the static Utils.ConnectionString, so all controls share one value.
        /// </summary>
        public string ConnectionString
        {
            get{return Utils.ConnectionString;}
            set{Utils.ConnectionString = value;}
        }

        #region additionalProps
        //addtitional props - to serialize

        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        public ArrayList TableNumbers
        {
            get { return _tableNumbers;}
        }

        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        public Guid CurrentDocumentId
        {
            get { return _currentDocumentId; }
        }

        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        public string FileName
        {
            // An empty name is normalised to null, so callers only need a null check.
            get
            {
                if (this._fileName != null && this._fileName.Length == 0)
                    this._fileName = null;
                return _fileName;
            }
            set { _fileName = value; }
        }

        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        public string Description
        {
            get { return _description; }
            set { _description = value; }
        }

        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        public Guid GroupId
        {
            get { return _groupID; }
            set { _groupID = value; }
        }

        public bool IsDefault
        {
            get { return _isDefault; }
            set { _isDefault = value; }
        }

        public event EventHandler MergedChanged;

        private void OnMergedChanged()
        {
            if (MergedChanged != null)
                MergedChanged(this, new EventArgs());
        }

        public bool IsMerged
        {
            get { return _isMerged; }
        }

        public StreamType stramType
        {
            get { return _stramType; }
        }

        public bool ReplaceUnused
        {
            get { return _replaceUnused; }
            set { _replaceUnused = value; }
        }

        /// <summary>
        /// With no snapshot the document always counts as dirty; otherwise every read re-serialises
        /// the whole document to RTF and compares it with the snapshot.
        /// </summary>
        public bool IsDirty
        {
            get 
            {
                return string.IsNullOrEmpty(_loadedData) ? true : GetPages() != _loadedData;
            }
        }

        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        public LastSaveOpenTypeEnum LastSaveOpenType
        {
            get { return _lastSaveOpenType; }
            set { _lastSaveOpenType = value; }
        }

        public enum LastSaveOpenTypeEnum
        {
            Database = 0,
            File = 1,
            Unkown = 2
        }

        /// <summary>
        /// Returns the control most recently constructed, not necessarily the focused one.
        /// </summary>
        internal static SptTextControl SptTxControlLastCreated
        {
            get { return _lastCreated; }
        }
        #endregion

        /// <summary>
        /// A plain Insert key toggles between insert and overtype; every key with Alt held is
        /// marked handled before the base handler runs.
        /// </summary>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Insert && !e.Alt && !e.Shift && !e.Control)
            {
                this.InsertionMode = InsertionMode == InsertionMode.OverType
                                                          ? InsertionMode.Insert
                                                          : InsertionMode.OverType;
            }

            if(e.Alt)
            {
                e.Handled = true;
            }

            base.OnKeyDown(e);
        }

        /// <summary>
        /// Base disposal runs first, then the XML builder, templates and column tree are disposed
        /// and released.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
            if (_dataSource != null)
            {
                _dataSource = null;
            }
            if (_xmlTables != null)
            {
                _xmlTables.Dispose();
                _xmlTables = null;
            }
            if (_mainTemplate != null)
            {
                foreach (Template t in _mainTemplate)
                {
                    t.Dispose();
                }
                _mainTemplate.Clear();
                _mainTemplate = null;
            }
            if (_mainItemsTable != null)
            {
                _mainItemsTable.Dispose();
                _mainItemsTable = null;
            }
            this.Click -= (sender, e) => EnsurePolishLanguage();
        }

        /// <summary>
        /// Compares layout names in lower case; returns null when the layout is not installed.
        /// </summary>
        private InputLanguage GetPolishLanguage()
        {
            foreach (InputLanguage ilang in InputLanguage.InstalledInputLanguages)
            {
                if (ilang.LayoutName.ToLower() == "polski (programisty)")
                    return ilang;
            }

            return null;
        }

        /// <summary>
        /// The quick check is case-sensitive, while the lookup ignores case; when the layout is
        /// missing the current language stays unchanged. SetPages calls this before every load.
        /// </summary>
        public void EnsurePolishLanguage()
        {
            if (InputLanguage.CurrentInputLanguage.LayoutName == "polski (programisty)")
                return;

            var lang = GetPolishLanguage();

            if (lang != null)
            {
                InputLanguage.CurrentInputLanguage = lang;
            }
        }
    }
}
