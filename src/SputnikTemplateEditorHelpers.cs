/*
 * Holds the event argument types for merge progress, a Guid or a string, and FileInserter, which
 * asks for a file and loads it into the editor's current selection in a format chosen from the
 * file extension, with plain text as the fallback. ItemColumn and ItemsTable build a tree of field
 * labels from a DataSet. An ItemsTable lists a table's columns. Each column that is the parent of
 * a relation gets a nested ItemsTable for the child table, and its labels are prefixed with the
 * child table's index in the DataSet. Dispose walks down this tree and clears references.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace PritaTec
{
	#region Delegaty i argumenty do event'w
	/// <summary>
	/// Argumenty opisujące postęp scalania rekordów.
	/// </summary>
	public class MergeProgessArgument
	{
		/// <summary>
		/// Total record count and the position of the current record in the merge.
		/// </summary>
		private int _amount;
		private int _current;

		/// <summary>
		/// Tworzy nowy obiekt klasy.
		/// </summary>
		public MergeProgessArgument()
		{
		}

		/// <summary>
		/// Tworzy nowy obiekt klasy.
		/// </summary>
		/// <param name="_amount">Wszystkie rekordy</param>
		/// <param name="_current">Aktualny rekord</param>
		public MergeProgessArgument(int _amount, int _current)
		{
			this._amount=_amount;
			this._current=_current;
		}

		/// <summary>
		/// Pobiera lub ustawia liczb wszystkich rekordw.
		/// </summary>
		public int Amount
		{
			get{return _amount;}
			set{_amount=value;}
		}

		/// <summary>
		/// Pobiera lub ustawia aktualny rekord.
		/// </summary>
		public int Current
		{
			get{return _current;}
			set{_current=value;}
		}
	}

	/// <summary>
	/// Argumenty event'u zawierajce Guid'a
	/// </summary>
	public class EventArgsWithGuid : EventArgs
	{
		private Guid _id;

		/// <summary>
		/// Tworzy now instancj klasy.
		/// </summary>
		public EventArgsWithGuid()
		{
		}

		/// <summary>
		/// Tworzy now instancj klasy.
		/// </summary>
		/// <param name="_id">Guid</param>
		public EventArgsWithGuid(Guid _id)
		{
			this._id=_id;
		}

		/// <summary>
		/// Pobiera lub ustawia Guid'a
		/// </summary>
		public Guid Id
		{
			get{return _id;}
			set{_id=value;}
		}
	}

	/// <summary>
	/// Argumenty event'u zawierajce cig znakw.
	/// </summary>
	public class EventArgsWithString : EventArgs
	{
		/// <summary>
		/// Starts as an empty string, so FileName returns "" rather than null until it is set.
		/// </summary>
		private string _txt="";

		/// <summary>
		/// Tworzy now instancj klasy
		/// </summary>
		public EventArgsWithString()
		{
		}

		/// <summary>
		/// Tworzy nowy obiekt klasy.
		/// </summary>
		/// <param name="_txt">cig znakw</param>
		public EventArgsWithString(string _txt)
		{
			this._txt=_txt;
		}

		/// <summary>
		/// Pobiera lub ustawia wskazany cig znkw.
		/// </summary>
		public string FileName
		{
			get{return _txt;}
			set{_txt=value;}
		}
	}
	#endregion

	#region Klasy
	/// <summary>
	/// Odpowiada za wstawianie zawartoci innego pliku, ktra jest w formacie RTF lub w pliku DOC.
	/// </summary>
	public class FileInserter
	{
		/// <summary>
		/// The editor is the owner of the open dialog and provides the TX engine whose selection
		/// receives the loaded file.
		/// </summary>
		private SputnikTemplateEditor _spt;

		/// <summary>
		/// Tworzy nowa instancj klasy.
		/// </summary>
		/// <param name="spt">Dane o szablonie SPT</param>
		public FileInserter(SputnikTemplateEditor spt)
		{
			_spt=spt;
		}

		/// <summary>
		/// Pokazuje formularz odpowiedzialny za otwieranie plików i wstawia zawartość wskazanego pliku.
		/// </summary>
		public void Show()
		{
			OpenFileDialog o=new OpenFileDialog();
			// Filter pairs are "label|pattern"; RTF comes first, so it is the filter the dialog
			// shows first.
			o.Filter="Tekst sformatowany RTF (*.rtf)|*.rtf|Dokument programu Word (*.doc)|*.doc|Strona sieci Web (*.html;*.htm)|*.htm;*.html|Plik XML (*.xml)|*.xml|Zwykły tekst (*.txt)|*.txt|Wszystkie pliki (*.*)|*.*";
			if(o.ShowDialog(_spt)==DialogResult.OK)
			{
				System.IO.FileInfo fi=new System.IO.FileInfo(o.FileName);
				if(!fi.Exists)
				{
					MessageBox.Show("Wskazany plik nie istnieje",
						Utils.LibraryName,
						MessageBoxButtons.OK,
						MessageBoxIcon.Information);
				}
				else
				{
					try
					{
						//wstawiamy zawarto wskazanego pliku do dokumentu
						switch(fi.Extension.ToLower())
						{
							// The match ignores case; ".xml" and other extensions fall to the
							// default branch and load as plain text.
							case ".rtf":
								_spt.SptTxtControlEngine.Selection.Load(fi.FullName,TXTextControl.StreamType.RichTextFormat);
								break;
							case ".html":
								_spt.SptTxtControlEngine.Selection.Load(fi.FullName,TXTextControl.StreamType.HTMLFormat);
								break;
							case ".htm":
								_spt.SptTxtControlEngine.Selection.Load(fi.FullName,TXTextControl.StreamType.HTMLFormat);
								break;
							case ".doc":
								_spt.SptTxtControlEngine.Selection.Load(fi.FullName,TXTextControl.StreamType.MSWord);
								break;
							default:
								_spt.SptTxtControlEngine.Selection.Load(fi.FullName,TXTextControl.StreamType.PlainText);
								break;
						}
					}
					catch(Exception ex)
					{
						MessageBox.Show("Nie można wstawić pliku z powodu błędów w składni, bądź składni niezrozumiałej dla tx'a.\n"+
							"Plik zostanie wstawiony, jako zwykły tekst.\n\n" +
							"Treść błędu:\n\n"+ex,
							Utils.LibraryName,
							MessageBoxButtons.OK,
							MessageBoxIcon.Warning);
						// Any load failure is retried as plain text, and the exception text is
						// shown to the user first. The retry is outside the try, so an error on
						// this second load reaches the caller.
						_spt.SptTxtControlEngine.Selection.Load(fi.FullName,TXTextControl.StreamType.PlainText);
					}
				}
			}
			o.Dispose();
		}

	}
	#endregion

	#region Prywatne klasy pomocnicze
	/// <summary>
	/// Odpowiada za reprezentowanie pojedynczej kolumny w TextBox'ie
	/// </summary>
	class ItemColumn:IDisposable
	{
		string _name;
		string _showName;
		DataColumn _column;
		/// <summary>
		/// Set only when a relation is given: it lists the child table's columns beneath this
		/// column.
		/// </summary>
		ItemsTable _itemsTable;
		DataRelation _dataRelation;

		/// <summary>
		/// Tworzy nowy obiekt klasy.
		/// </summary>
		/// <param name="column">Instancja kolumny.</param>
		/// <param name="tableNumber">Numer w kolekcji tabel.</param>
		/// <param name="relation">Relacja</param>
		public ItemColumn(DataColumn column, string tableNumber,DataRelation relation)
		{
			this._dataRelation=relation;
			this._column=column;
			this._name=column.ColumnName;
		
			DataSet ds=this._column.Table.DataSet;
			if(this._dataRelation!=null)
			{
				// The child table's index in the DataSet replaces any tableNumber passed in. For
				// example, a child at index 3 gives the prefix "#3# ".
				int i=ds.Tables.IndexOf(this._dataRelation.ChildTable);
				tableNumber="#"+i+"# ";
				// The label uses the child column's name, not this column's, and only swaps
				// underscores for spaces. For example, child column "Id_Faktury" in table 3 gives
				// "[#3# Id Faktury]".
				setShowName(tableNumber,this._dataRelation.ChildColumns[0].ColumnName);
				// The nested table gets the same prefix, so every field under it is labelled "#3#
				// ..." in the example above.
				_itemsTable=new ItemsTable(this._dataRelation.ChildTable,
					this._dataRelation.ParentColumns[0],
					this._dataRelation.ChildColumns[0],tableNumber);
			}
			else
			{
				// Without a relation the caller's prefix is used: "Data_wystawienia" with "#1# "
				// gives "[#1# Data wystawienia]", and with a null prefix it gives "[#Data
				// wystawienia]".
				if(tableNumber!=null) setShowName(tableNumber);
				else
					setShowName("#");
			}
		}

		/// <summary>
		/// Tworzy konkatenowany string do wywietlania w TextBox'ie.
		/// </summary>
		/// <param name="prefix">Bazuje na numerze tabeli.</param>
		private void setShowName(string prefix)
		{
			// This overload also strips Polish letters from the column name, which the overload
			// taking a child-column name does not do.
			this._showName="["+prefix+ this.RemovePolish(_name.Replace('_',' '))+"]";
		}

		/// <summary>
		/// Tworzy konkatenowany string do wywietlania w TextBox'ie.
		/// </summary>
		/// <param name="prefix">Bazuje na numerze tabeli.</param>
		/// <param name="name">Nazwa kolumny.</param>
		private void setShowName(string prefix,string name)
		{
			this._showName="["+prefix+ name.Replace('_',' ')+"]";
		}

		/// <summary>
		/// Usuwa polskie znaki z wejciowego cigu znakw.
		/// </summary>
		/// <param name="input">cig znakw do przerobienia.</param>
		/// <returns>Wyjciowy cig znakw.</returns>
		private string RemovePolish(string input)
		{
			// Replaces eighteen Polish letters one by one with ASCII letters; ż and ź both become
			// z, and Ż and Ź both become Z.
			string output=input;
			output=output.Replace('ą','a');
			output=output.Replace('Ą','A');
			output=output.Replace('ć','c');
			output=output.Replace('Ć','C');
			output=output.Replace('ę','e');
			output=output.Replace('Ę','E');
			output=output.Replace('ł','l');
			output=output.Replace('Ł','L');
			output=output.Replace('ń','n');
			output=output.Replace('Ń','N');
			output=output.Replace('ó','o');
			output=output.Replace('Ó','O');
			output=output.Replace('ś','s');
			output=output.Replace('Ś','S');
			output=output.Replace('ż','z');
			output=output.Replace('Ż','Z');
			output=output.Replace('ź','z');
			output=output.Replace('Ź','Z');
			return output;
		}

		/// <summary>
		/// Pobiera nazw reprezentacji w postaci stringa w obrbie TextBoxa.
		/// </summary>
		/// <returns>cig znakw do wywietlania w TextBox'ie.</returns>
		public override string ToString()
		{
			// The display label built in the constructor, so controls that show items by ToString
			// show this text.
			return this._showName;
		}

		/// <summary>
		/// Pobiera nazw kolumny.
		/// </summary>
		public string Name
		{
			get{return _name;}
		}

		/// <summary>
		/// Pobiera nazw wywietlan w TextBox'ie.
		/// </summary>
		public string ShowName
		{
			get{return _showName;}
		}

		/// <summary>
		/// Pobiera lub ustawia instancj kolumny.
		/// </summary>
		public DataColumn DataColumn
		{
			get{return _column;}
			set{_column=value;}
		}

		/// <summary>
		/// Pobiera tabel, na bazie ktrej powstaa ta kolumna.
		/// </summary>
		public ItemsTable ItemsTable
		{
			get{return _itemsTable;}
		}

		/// <summary>
		/// Pobiera lub ustawia relacj, na bazie ktrej powstaa ta kolumna.
		/// </summary>
		public DataRelation DataRelation
		{
			get{return _dataRelation;}
			set{_dataRelation=value;}
		}

		#region IDisposable Members
		/// <summary>
		/// Usuwa wszystkie wykorzystywane zasoby.
		/// </summary>
		public void Dispose()
		{
			//czycimy wszystko w tej kolumnie
			this._name=null;
			this._showName=null;
			// Only the nested ItemsTable is disposed. The column and relation belong to their
			// DataSet and are just released.
			if(this._column!=null)
			{
				this._column=null;
			}
			if(this._itemsTable!=null)
			{
				this._itemsTable.Dispose();
				this._itemsTable=null;
			}
			if(this._dataRelation!=null)
			{
				this._dataRelation=null;
			}
		}
		#endregion
	}

	/// <summary>
	/// Odpowiada za reprezentowanie pojedynczej tabeli w TextBox'ie.
	/// </summary>
	class ItemsTable:System.Collections.CollectionBase,IDisposable
	{
		DataTable _table;
		string _tableNumber;
		DataColumn _parentColumn;
		DataColumn _childColumn;
		static System.Collections.Generic.List<DataTable> _listed=new System.Collections.Generic.List<DataTable>();

		/// <summary>
		/// Tworzy nowy obiekt klasy.
		/// </summary>
		public ItemsTable()
		{
		}

		/// <summary>
		/// Tworzy nowy obiekt klasy.
		/// </summary>
		/// <param name="table">Instancja tabeli.</param>
		/// <param name="parentColumn">Kolumna macierzysta, odpowiedzialna za powstanie relacji.</param>
		/// <param name="childColumn">Kolumna z danymi, odpowiedzialna za powstanie relacji.</param>
		/// <param name="number">Numer tabeli.</param>
		public ItemsTable(DataTable table,DataColumn parentColumn,DataColumn childColumn,string number)
		{
			// With a null table the collection stays empty and every field stays null.
			if(table!=null)
			{
				this._table=table;
				this._parentColumn=parentColumn;
				this._childColumn=childColumn;
				this._tableNumber=number;
				// A table already being listed above this one (a self-referencing or cyclic
				// relation) gets no columns, so the nesting ends.
				if(!_listed.Contains(table))
				{
					_listed.Add(table);
					try { fillItemsList(); } finally { _listed.Remove(table); }
				}
			}
		}

		/// <summary>
		/// Wypenienie kolekcji.
		/// </summary>
		private void fillItemsList()
		{
			bool isThere=false;
			// For each column, every relation in the DataSet whose first parent column is this
			// column adds one entry. A column that is the parent of two relations therefore
			// appears twice, each with its own nested table.
			foreach(DataColumn c in this._table.Columns)
			{
				isThere=false;
				// The table must belong to a DataSet, because its Relations collection is read
				// here.
				foreach(DataRelation r in this._table.DataSet.Relations)
				{
					if(r.ParentColumns[0]==c)
					{
						this.List.Add(new ItemColumn(c,this._tableNumber,r));
						isThere=true;
					}
				}
				// Columns of type Guid are left out unless they are the parent of some relation,
				// in which case they were already added above.
				if(!isThere && c.DataType!=typeof(System.Guid))
				{
					this.List.Add(new ItemColumn(c,this._tableNumber,null));
				}
			}
		}

		/// <summary>
		/// Pobiera lub ustawia tabel.
		/// </summary>
		public DataTable Table
		{
			get{return _table;}
			set{_table=value;}
		}

		/// <summary>
		/// Pobiera numer w kolekcji tabel.
		/// </summary>
		public string TableNumber
		{
			get{return _tableNumber;}
		}

		/// <summary>
		/// Pobiera kolumn macierzyst, odpowiedzialn za powstanie relacji.
		/// </summary>
		public DataColumn ParentColumn
		{
			get{return _parentColumn;}
			set{_parentColumn=value;}
		}

		/// <summary>
		/// Pobiera kolumn z danymi, odpowiedzialn za powstanie relacji.
		/// </summary>
		public DataColumn ChildColumn
		{
			get{return _childColumn;}
			set{_childColumn=value;}
		}

		/// <summary>
		/// Pozwala pobrać pojedynczą kolumnę z kolekcji.
		/// </summary>
		public ItemColumn this[int i]
		{
			get
			{
				// The cast holds because fillItemsList is the only place that adds to List, and it
				// adds only ItemColumn objects.
				return (ItemColumn)List[i];
			}
		}

		#region IDisposable Members
		/// <summary>
		/// Usuwa wszystkie wykorzystywane zasoby.
		/// </summary>
		public void Dispose()
		{
			if(this._table!=null)
			{
				this._table=null;
			}
			if(this._tableNumber!=null) this._tableNumber=null;
			if(this._parentColumn!=null)
			{
				this._parentColumn=null;
			}
			if(this._childColumn!=null)
			{
				this._childColumn=null;
			}
			// Disposes every column entry, which in turn disposes the nested tables, but the
			// entries stay in the collection.
			foreach(ItemColumn item in this)
			{
				item.Dispose();
			}
		}

		#endregion
	}
	#endregion
}
