/*
 * Wires the editor's command-bar buttons to their handlers and implements those handlers, most of
 * which forward to the embedded _sptTxtControl document control. InitializeMainCommands is the
 * only place the Click events are attached, so no button works until it has run. The new, open and
 * open-from-database handlers first go through askAndSaveReturnFalseIfCancel. That method may call
 * _cmdSave_Click, which picks SaveInFile or SaveInDb from the control's LastSaveOpenType. Page
 * setup and printing convert between the control's PageSize and PageMargins and
 * System.Drawing.Printing settings, swapping width and height whenever the page is wider than
 * tall.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using TXTextControl;
using Janus.Windows.UI.CommandBars;
using System.Runtime.InteropServices;
using Janus.Windows.EditControls;
namespace PritaTec
{
	public partial class SputnikTemplateEditor : UserControl
	{
		private void SputnikTemplateEditor_Load(object sender, EventArgs e)
		{
		}
		/// <summary>
		/// Attaches each Click handler once; calling this a second time attaches them again, and
		/// every action then runs twice per click. Some commands share a handler: _cmdSave2 uses
		/// _cmdSave's, _cmdCreateTableButton uses _cmdTableInsertTable's, and _cmdOpen2 uses
		/// _cmdOpenFromDB's.
		/// </summary>
		private void InitializeMainCommands()
		{
			_cmdNew.Click += new CommandEventHandler(_cmdNew_Click);
			_cmdOpen.Click += new CommandEventHandler(_cmdOpen_Click);
			// _cmdOpen2 always opens from the database, while _cmdOpen21 goes through
			// _cmdOpen2_Click, which chooses database or file from UsingDataBaseCommands.
			_cmdOpen2.Click += new CommandEventHandler(_cmdOpenFromDB_Click);
			_cmdOpen21.Click += new CommandEventHandler(_cmdOpen2_Click);
			_cmdOpenFromDB.Click += new CommandEventHandler(_cmdOpenFromDB_Click);
			_cmdSave.Click += new CommandEventHandler(_cmdSave_Click);
			_cmdSave2.Click += new CommandEventHandler(_cmdSave_Click);
			_cmdSaveLoacal.Click += new CommandEventHandler(_cmdSaveLoacal_Click);
			_cmdSaveToDB.Click += new CommandEventHandler(_cmdSaveToDB_Click);
			_cmdSaveLocalAs.Click += new CommandEventHandler(_cmdSaveLocalAs_Click);
			_cmdSaveToDBAs.Click += new CommandEventHandler(_cmdSaveToDBAs_Click);
			_cmdManageTemplates.Click += new CommandEventHandler(_cmdManageTemplates_Click);
			_cmdPageSetup.Click += new CommandEventHandler(_cmdPageSetup_Click);
			_cmdPageCustomSize.Click += new CommandEventHandler(_cmdPageCustomSize_Click);
			_cmdPrintingView.Click += new CommandEventHandler(_cmdPrintingView_Click);
			_cmdPrint.Click += new CommandEventHandler(_cmdPrint_Click);
			_cmdExit.Click += new CommandEventHandler(_cmdExit_Click);
			_cmdFastPrint.Click += new CommandEventHandler(_cmdFastPrint_Click);
			_cmdCopy.Click += new CommandEventHandler(_cmdCopy_Click);
			this._cmdPaste.Click += new CommandEventHandler(_cmdPaste_Click);
			_cmdCut.Click += new CommandEventHandler(_cmdCut_Click);
			_cmdSelectAll.Click += new CommandEventHandler(_cmdSelectAll_Click);
			_cmdFind.Click += new CommandEventHandler(_cmdFind_Click);
			_cmdReplace.Click += new CommandEventHandler(_cmdReplace_Click);
			_cmdNormalView.Click += new CommandEventHandler(_cmdNormalView_Click);
			_cmdPageArrangement.Click += new CommandEventHandler(_cmdPageArrangement_Click);
			_cmdHeader.Click += new CommandEventHandler(_cmdHeader_Click);
			_cmdFooter.Click += new CommandEventHandler(_cmdFooter_Click);
			_cmdButtonsBar.Click += new CommandEventHandler(_cmdButtonsBar_Click);
			_cmdRuler.Click += new CommandEventHandler(_cmdRuler_Click);
			_cmdStatusBar.Click += new CommandEventHandler(_cmdStatusBar_Click);
			_cmdDBTextFields.Click += new CommandEventHandler(_cmdDBTextFields_Click);
			_cmdInsertFile.Click += new CommandEventHandler(_cmdInsertFile_Click);
			_cmdInsertPicture.Click += new CommandEventHandler(_cmdInsertPicture_Click);
			_cmdInsertPageEnd.Click += new CommandEventHandler(_cmdInsertPageEnd_Click);
			_cmdInsertPageNumber.Click += new CommandEventHandler(_cmdInsertPageNumber_Click);
			_cmdInsertTodayDate.Click += new CommandEventHandler(_cmdInsertTodayDate_Click);
			_cmdFont.Click += new CommandEventHandler(_cmdFont_Click);
			_cmdParagraph.Click += new CommandEventHandler(_cmdParagraph_Click);
			_cmdNumericsAndBullets.Click += new CommandEventHandler(_cmdNumericsAndBullets_Click);
			_cmdBorder.Click += new CommandEventHandler(_cmdBorder_Click);
			_cmdTabs.Click += new CommandEventHandler(_cmdTabs_Click);
			_cmdTextColor.Click += new CommandEventHandler(_cmdTextColor_Click);
			_cmdBacgroundColorFromMenu.Click += new CommandEventHandler(_cmdBacgroundColorFromMenu_Click);
			_cmdTableInsertTable.Click += new CommandEventHandler(_cmdTableInsertTable_Click);
			_cmdCreateTableButton.Click += new CommandEventHandler(_cmdTableInsertTable_Click);
			_cmdAbout.Click += new CommandEventHandler(_cmdAbout_Click);
			_cmdTableInsertColumnLeft.Click += new CommandEventHandler(_cmdTableInsertColumnLeft_Click);
			_cmdTableInsertColumnRight.Click += new CommandEventHandler(_cmdTableInsertColumnRight_Click);
			_cmdTableInsertRowAbowe.Click += new CommandEventHandler(_cmdTableInsertRowAbowe_Click);
			_cmdTableInsertRowBelowe.Click += new CommandEventHandler(_cmdTableInsertRowBelowe_Click);
			_cmdTableDeleteTable.Click += new CommandEventHandler(_cmdTableDeleteTable_Click);
			_cmdTableDeleteColumn.Click += new CommandEventHandler(_cmdTableDeleteColumn_Click);
			_cmdTableDeleteRows.Click += new CommandEventHandler(_cmdTableDeleteRows_Click);
			_cmdTableSelectTable.Click += new CommandEventHandler(_cmdTableSelectTable_Click);
			_cmdTableSelectCell.Click += new CommandEventHandler(_cmdTableSelectCell_Click);
			_cmdTableSelectRows.Click += new CommandEventHandler(_cmdTableSelectRows_Click);
			_cmdProperties.Click += new CommandEventHandler(_cmdProperties_Click);
		}
		/// <summary>
		/// The document is cleared only when the save prompt lets the caller continue. A Cancel, or
		/// a Yes whose save leaves the document dirty, keeps the current content.
		/// </summary>
		void _cmdNew_Click(object sender, CommandEventArgs e)
		{
			if (askAndSaveReturnFalseIfCancel())
			{
				_sptTxtControl.CleanDocument();
			}
		}
		/// <summary>
		/// Picks the database or the file open path from UsingDataBaseCommands, passing the same
		/// sender and arguments on.
		/// </summary>
		void _cmdOpen2_Click(object sender, CommandEventArgs e)
		{
			if (this.UsingDataBaseCommands)
			{
				_cmdOpenFromDB_Click(sender, e);
			}
			else
			{
				_cmdOpen_Click(sender, e);
			}
		}
		/// <summary>
		/// The file dialog comes before the save prompt, so cancelling the file choice never asks
		/// about unsaved changes.
		/// </summary>
		void _cmdOpen_Click(object sender, CommandEventArgs e)
		{
			OpenFileDialog ofd = new OpenFileDialog();
			ofd.Filter = "Tekst sformatowany RTF (*.rtf)|*.rtf|"
			+ "Dokument programu Word (*.doc)|*.doc|"
			+ "Strona sieci Web (*.htm;*.html)|*.htm|"
			+ "Zwykły tekst (*.txt)|*.txt|"
			+ "Wszystkie pliki (*.*)|*.*";
			if (ofd.ShowDialog() == DialogResult.OK)
			{
				StreamType st = StreamType.InternalUnicodeFormat;
				// FilterIndex is 1-based and follows the order of the filter string. Index 5, all
				// files, leaves InternalUnicodeFormat in place, and that value routes the file to
				// LoadFile instead of LoadTemplate. For example, choosing the Word filter gives
				// index 2 and StreamType.MSWord.
				switch (ofd.FilterIndex)
				{
					case 1: st = StreamType.RichTextFormat; break;
					case 2: st = StreamType.MSWord; break;
					case 3: st = StreamType.HTMLFormat; break;
					case 4: st = StreamType.PlainText; break;
				}
				try
				{
					// Cancelling the prompt here returns before CleanDocument, so the current
					// document stays untouched.
					if (!askAndSaveReturnFalseIfCancel()) return;
					_sptTxtControl.CleanDocument();
					if (st != StreamType.InternalUnicodeFormat)
						_sptTxtControl.LoadTemplate(ofd.FileName, st);
					else
						LoadFile(ofd.FileName);
					_sptTxtControl.Refresh();
				}
				catch (Exception excO)
				{
					// Any failure in the prompt's save or in the load is only shown as a message.
					// A load that fails happens after CleanDocument has already emptied the
					// control.
					MessageBox.Show(excO.Message);
				}
			}
		}
		/// <summary>
		/// The save prompt runs only when the template dialog returned OK, because &amp;&amp; stops
		/// at its first false operand. FileName is set to the chosen template's name, and SaveInDb
		/// later passes that name back as the template name when it overwrites the record.
		/// </summary>
		private void _cmdOpenFromDB_Click(object sender, CommandEventArgs e)
		{
			Cursor.Current = Cursors.WaitCursor;
			Dialogs.LoadTemplateDialog ltd = Dialogs.LoadTemplateDialog.GetInstance();
			if (ltd.ShowDialog() == DialogResult.OK && askAndSaveReturnFalseIfCancel())
			{
				_sptTxtControl.CleanDocument();
				_sptTxtControl.LoadTemplateFromDB(ltd.SelectedId);
				_sptTxtControl.FileName = ltd.SelectedName;
			}

			Cursor.Current = Cursors.Default;
		}	
		/// <summary>
		/// Routes the save by how the document was last opened or saved. File and Unkown go to
		/// SaveInFile with the current FileName, which shows a dialog only when that name is null.
		/// Database saves back to the database only while UsingDataBaseCommands is on, and
		/// otherwise falls back to a file save.
		/// </summary>
		void _cmdSave_Click(object sender, CommandEventArgs e)
		{
			switch (_sptTxtControl.LastSaveOpenType)
			{
				case SptTextControl.LastSaveOpenTypeEnum.File:
				case SptTextControl.LastSaveOpenTypeEnum.Unkown:
					SaveInFile(_sptTxtControl.FileName); break;

				case SptTextControl.LastSaveOpenTypeEnum.Database:
					if (UsingDataBaseCommands)
						_cmdSaveToDB_Click(this, null);
					else
						SaveInFile(_sptTxtControl.FileName);
					break;
			}
		}

		/// <summary>
		/// Returns true when the caller may discard the current document. A clean document passes
		/// with no prompt, and No also returns true. Yes saves through _cmdSave_Click and returns
		/// true only if IsDirty has cleared, so a save that leaves the document dirty counts as a
		/// cancel. Cancel returns false.
		/// </summary>
		private bool askAndSaveReturnFalseIfCancel()
		{
			if (_sptTxtControl.IsDirty)
			{
				switch (MessageBox.Show("Wpisane dane nie zostały zapisane. Czy chcesz zapisać?",
					Utils.LibraryName,
					MessageBoxButtons.YesNoCancel,
					MessageBoxIcon.Question))
				{
					case DialogResult.Yes: _cmdSave_Click(this, null); return !_sptTxtControl.IsDirty;
					case DialogResult.No: return true;
					case DialogResult.Cancel: return false;
				}
			}
			return true;
		}
		/// <summary>
		/// Saves to the current FileName, or asks for a path when that name is null.
		/// </summary>
		void _cmdSaveLoacal_Click(object sender, CommandEventArgs e)
		{
			SaveInFile(_sptTxtControl.FileName);
		}
		/// <summary>
		/// Passing null forces the save dialog, so the user always picks a new path and format.
		/// </summary>
		void _cmdSaveLocalAs_Click(object sender, CommandEventArgs e)
		{
			SaveInFile(null);
		}

		/// <summary>
		/// Starts from the control's stramType, so a plain save keeps the current format. When a
		/// dialog is shown, its FilterIndex replaces the format; for example, index 4 saves as
		/// AdobePDF. The format comes from the chosen filter, not from the typed extension, and
		/// closing the dialog returns without saving.
		/// </summary>
		private void SaveInFile(string fileName)
		{
			StreamType encoding = _sptTxtControl.stramType;
			if (fileName == null)
			{
				SaveFileDialog sfd = new SaveFileDialog();
				sfd.Filter =
					"Tekst sformatowany RTF|*.rtf|"
					+ "Dokument programu Word|*.doc|"
					+ "Strona sieci Web|*.htm|"
					+ "Plik PDF|*.pdf|"
					+ "Zwykły tekst|*.txt";

				if (sfd.ShowDialog() == DialogResult.OK)
				{
					fileName = sfd.FileName;
					switch (sfd.FilterIndex)
					{
						case 1: encoding = StreamType.RichTextFormat; break;
						case 2: encoding = StreamType.MSWord; break;
						case 3: encoding = StreamType.HTMLFormat; break;
						case 4: encoding = StreamType.AdobePDF; break;
						case 5: encoding = StreamType.PlainText; break;
					}
				}
				else return;
			}
			
			_sptTxtControl.SaveTemplateToFile(fileName, encoding);

		}
		/// <summary>
		/// Saves the template to the database, as a new record or over an existing one, depending
		/// on the ids passed in and held by the control.
		/// </summary>
		private void SaveInDb(Guid id)
		{

			// Saving is refused while the control IsMerged, so substituted data never reaches the
			// stored template.
			if (_sptTxtControl.IsMerged)
			{
				MessageBox.Show("Nie możesz zapisać szablonu z podstawionymi danymi w bazie.");
			}
			else if (_sptTxtControl.CurrentDocumentId == Guid.Empty || id == Guid.Empty)
			{
				// Reached when the document has no current id, or when Save As passed Guid.Empty.
				// The name, description, group and default flag from the dialog are saved with
				// Guid.Empty as the id, and closing the dialog skips the save.
				Dialogs.SaveTemplateDialog dialog = Dialogs.SaveTemplateDialog.GetInstance();

				if (dialog.ShowDialog(this) == DialogResult.OK)
				{
					_sptTxtControl.SaveTemplateInDB(Guid.Empty, dialog.TamplateName, dialog.Description, dialog.GrpId, dialog.IsDefalut);		
				}
				else return;
			}
			else
			{
				// Overwrites record id using the metadata kept on the control, with FileName
				// serving as the template name.
				_sptTxtControl.SaveTemplateInDB(id, _sptTxtControl.FileName, _sptTxtControl.Description, _sptTxtControl.GroupId, _sptTxtControl.IsDefault);
			} 
		}
		void _cmdSaveToDB_Click(object sender, CommandEventArgs e)
		{
			// Passes the current id, so an existing record is overwritten; a document without an
			// id falls into SaveInDb's dialog branch.
			SaveInDb(_sptTxtControl.CurrentDocumentId);
		}
		void _cmdSaveToDBAs_Click(object sender, CommandEventArgs e)
		{
			// Guid.Empty always sends SaveInDb to its dialog branch, even when the document
			// already has an id.
			SaveInDb(Guid.Empty);
		}
		void _cmdManageTemplates_Click(object sender, CommandEventArgs e)
		{
			// The dialog comes from GetInstance and is shown modally; nothing in the editor is
			// reloaded afterwards.
			Dialogs.ManageTemplatesDialog mTemDiag = Dialogs.ManageTemplatesDialog.GetInstance();
			mTemDiag.ShowDialog(this);
		}
		/// <summary>
		/// Copies the control's page size and margins into the dialog and writes both back only on
		/// OK. The values pass through unconverted, so the dialog works in the control's own units.
		/// </summary>
		private void _cmdPageCustomSize_Click(object sender, CommandEventArgs e)
		{
			PageFormSettings PageFormDialog = new PageFormSettings();

			PageFormDialog.PageHeight = _sptTxtControl.PageSize.Height;
			PageFormDialog.PageWidth = _sptTxtControl.PageSize.Width;

			PageFormDialog.MarginLeft = _sptTxtControl.PageMargins.Left;
			PageFormDialog.MarginRight = _sptTxtControl.PageMargins.Right;
			PageFormDialog.MarginTop = _sptTxtControl.PageMargins.Top;
			PageFormDialog.MarginBottom = _sptTxtControl.PageMargins.Bottom;
			if (PageFormDialog.ShowDialog(this) == DialogResult.OK)
			{
				_sptTxtControl.PageSize = new PageSize(PageFormDialog.PageWidth, PageFormDialog.PageHeight);
				_sptTxtControl.PageMargins = new PageMargins(PageFormDialog.MarginLeft, PageFormDialog.MarginTop, PageFormDialog.MarginRight, PageFormDialog.MarginBottom);
			}
		}
		void _cmdPageSetup_Click(object sender, CommandEventArgs e)
		{

			// A page wider than tall counts as landscape. Its dimensions are swapped to portrait
			// before the paper-size search, so the search compares portrait width and height.
			bool useLandscape = _sptTxtControl.PageSize.Width > _sptTxtControl.PageSize.Height;

			PageSetupDialog pageSetup = new PageSetupDialog();
			try
			{
				pageSetup.PageSettings = new PageSettings();
				PrintDocument prtd = new PrintDocument();
				if (useLandscape) _sptTxtControl.PageSize = new PageSize(_sptTxtControl.PageSize.Height, _sptTxtControl.PageSize.Width);
				// Only an exact width and height match selects a printer paper size. For example,
				// an 850 by 1100 page matches a paper of Width 850 and Height 1100 but not one of
				// 851. With no match, the dialog keeps the paper of its new PageSettings.
				foreach (PaperSize pz in prtd.PrinterSettings.PaperSizes)
				{
					if (Math.Abs(pz.Height - _sptTxtControl.PageSize.Height) == 0 && Math.Abs(pz.Width - _sptTxtControl.PageSize.Width) == 0)
					{
						pageSetup.PageSettings.PaperSize = pz;
						break;
					}
				}

				prtd.PrinterSettings.PaperSizes.Add(new PaperSize("test", 120, 450));

				// In metric regions each margin is multiplied by 2.54 and then truncated, so a
				// left margin of 100 becomes 254. Elsewhere the margins are only truncated to int.
				if (System.Globalization.RegionInfo.CurrentRegion.IsMetric)
				{
					pageSetup.PageSettings.Margins = new Margins(
													(int)(_sptTxtControl.PageMargins.Left * 2.54),
													(int)(_sptTxtControl.PageMargins.Right * 2.54),
													(int)(_sptTxtControl.PageMargins.Top * 2.54),
													(int)(_sptTxtControl.PageMargins.Bottom * 2.54)
													);
				}
				else
				{

					pageSetup.PageSettings.Margins = new Margins(
							(int)(_sptTxtControl.PageMargins.Left),
							(int)_sptTxtControl.PageMargins.Right,
							(int)_sptTxtControl.PageMargins.Top,
							(int)_sptTxtControl.PageMargins.Bottom
						);
				}

				pageSetup.PageSettings.Landscape = useLandscape;
				// On Cancel, the portrait swap made above is undone, so a landscape page keeps its
				// original width and height.
				if (pageSetup.ShowDialog() == DialogResult.OK)
				{
					useLandscape = pageSetup.PageSettings.Landscape;

					// The chosen paper's size is swapped back when landscape is selected; for
					// example, paper 850 by 1100 in landscape gives PageSize 1100 by 850. Margins
					// are copied back exactly as the dialog returns them.
					if (useLandscape)
						_sptTxtControl.PageSize = new PageSize(pageSetup.PageSettings.PaperSize.Height, pageSetup.PageSettings.PaperSize.Width);
					else
						_sptTxtControl.PageSize = new PageSize(pageSetup.PageSettings.PaperSize.Width, pageSetup.PageSettings.PaperSize.Height);

					_sptTxtControl.PageMargins = new PageMargins(
					pageSetup.PageSettings.Margins.Left,
					pageSetup.PageSettings.Margins.Top,
					pageSetup.PageSettings.Margins.Right,
					pageSetup.PageSettings.Margins.Bottom);
				}
				else if (useLandscape) _sptTxtControl.PageSize = new PageSize(_sptTxtControl.PageSize.Height, _sptTxtControl.PageSize.Width);
			}
			catch (InvalidPrinterException)
			{
				// A missing printer is shown as a warning, and other failures show the full
				// exception text.
				MessageBox.Show("Nie ma  zainstalowanej drukarki w systemie.", Utils.LibraryName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
			catch (Exception o)
			{
				MessageBox.Show("Błąd w ustawienianiu parametrów strony.\r\n\r\n" + o.ToString());
			}
		}
		void _cmdPrintingView_Click(object sender, CommandEventArgs e)
		{
			try
			{
				// A missing printer raises InvalidPrinterException, which is caught below and
				// shown as a warning.
				_sptTxtControl.PrintPreview("");
			}
			catch (InvalidPrinterException)
			{
				MessageBox.Show("Nie ma  zainstalowanej drukarki w systemie.", Utils.LibraryName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
		}
		void _cmdPrint_Click(object sender, CommandEventArgs e)
		{
			Print(true);
		}
		void _cmdFastPrint_Click(object sender, CommandEventArgs e)
		{
			Print(false);
		}
		/// <summary>
		/// Shows the printer driver's own document properties dialog through Win32
		/// DocumentProperties. The first call, with mode 0, returns the buffer size the driver's
		/// DEVMODE needs. The second call, with the in, prompt and out flags, fills the new buffer
		/// and returns 1 (IDOK) when the user confirms. Only then are the printer settings and
		/// default page settings loaded from that buffer. Both the locked handle and the new buffer
		/// are released before returning.
		/// </summary>
		private DialogResult EditPrinterSettings(PrinterSettings printerSettings)
		{
			DialogResult result = DialogResult.Cancel;
			IntPtr hDevMode = printerSettings.GetHdevmode(printerSettings.DefaultPageSettings);

			IntPtr pDevMode = GlobalLock(hDevMode);

			int size = DocumentProperties(this.Handle, IntPtr.Zero,
				printerSettings.PrinterName, pDevMode, pDevMode, 0);
			IntPtr hDevModeNew = Marshal.AllocHGlobal(size);

			long hr = DocumentProperties(this.Handle, IntPtr.Zero,
				printerSettings.PrinterName, hDevModeNew, pDevMode,
				DM_IN_BUFFER | DM_PROMPT | DM_OUT_BUFFER);

			if (hr == 1L)
			{
				result = DialogResult.OK;
				printerSettings.SetHdevmode(hDevModeNew);
				printerSettings.DefaultPageSettings.SetHdevmode(hDevModeNew);
			}


			GlobalUnlock(hDevMode);
			GlobalFree(hDevMode);
			Marshal.FreeHGlobal(hDevModeNew);
			return result;
		}
		public void PrintTest()
		{   // Create custom paper size.
			// Prints through a PrintDialog with a fixed custom landscape paper size and 60, 40,
			// 20, 20 margins, writing the paper size and each page's printable area to the
			// console.
			PaperSize size = new PaperSize("My Envelope", 440, 630);
			size.RawKind = (int)PaperKind.Custom;
			// Construct the PrintDocument and
			// assign the custom paper size.
			PrintDocument doc = new PrintDocument();
			doc.PrintPage += (
				delegate(object sender, PrintPageEventArgs args)
				{
					Console.Out.WriteLine(
						"Printable Area for printer {0} = {1}",
						args.PageSettings.PrinterSettings.PrinterName,
						args.PageSettings.PrintableArea);

				});
			doc.DefaultPageSettings.PaperSize = size;
			doc.DefaultPageSettings.Landscape = true;
			doc.DefaultPageSettings.Margins = new Margins(60, 40, 20, 20);

			Console.Out.WriteLine("My paper size: " + doc.DefaultPageSettings.PaperSize.ToString());
			PrintDialog Pddiag = new PrintDialog();
			Pddiag.Document = doc;

			if (Pddiag.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
			{
				Console.Out.WriteLine(
					"Paper size fo printer {0} = {1}", Pddiag.PrinterSettings.PrinterName,
					doc.DefaultPageSettings.PaperSize);
				_sptTxtControl.Print(doc);
			}
		}
		/// <summary>
		/// Builds a PrintDocument whose custom paper is the control's page in portrait order, with
		/// Landscape set when the page is wider than tall. For example, an 1100 by 850 page gives
		/// paper 850 by 1100 plus Landscape. The margins are the control's margins truncated to
		/// int.
		/// </summary>
		public void Print(bool showDialog)
		{

			bool useLandscape = _sptTxtControl.PageSize.Width > _sptTxtControl.PageSize.Height;
			PaperSize paperSize;
			if (useLandscape)
				paperSize = new PaperSize("TX", (int)_sptTxtControl.PageSize.Height, (int)_sptTxtControl.PageSize.Width);
			else
				
				paperSize = new PaperSize("TX", (int)_sptTxtControl.PageSize.Width, (int)_sptTxtControl.PageSize.Height);

			paperSize.RawKind = (int)PaperKind.Custom;


			PrintDocument prtd = new PrintDocument();
			prtd.DocumentName = "Dokument - TemplateTX";
			prtd.DefaultPageSettings.PaperSize = paperSize;
			prtd.DefaultPageSettings.Landscape= useLandscape ;
			prtd.DefaultPageSettings.Margins = new Margins(
													(int)_sptTxtControl.PageMargins.Left,
													(int)_sptTxtControl.PageMargins.Right,
													(int)_sptTxtControl.PageMargins.Top,
													(int)_sptTxtControl.PageMargins.Bottom
													);
			try
			{				
				if (showDialog)
				{
					PrintDialog pdlg = new PrintDialog();
					pdlg.Document = prtd;
					pdlg.AllowSomePages = true;
					pdlg.AllowPrintToFile = true;
					// The page range defaults to the whole document, from 1 to the control's page
					// count.
					pdlg.PrinterSettings.FromPage = 1;
					pdlg.PrinterSettings.ToPage = _sptTxtControl.Pages;
					if (pdlg.ShowDialog() == DialogResult.OK)
					{

						// If the dialog left the paper more than 20 units off the document's size
						// in either dimension, the document's paper, orientation and margins are
						// put back. For example, an 850 by 1100 page against a chosen 827 by 1169
						// paper differs by 23 and 69, so the document size is restored.
						// Differences of up to 20 in both dimensions keep the dialog's choice.
						if (Math.Abs(prtd.DefaultPageSettings.PaperSize.Width - paperSize.Width) > 20 ||
							Math.Abs(prtd.DefaultPageSettings.PaperSize.Height - paperSize.Height) > 20)
						{
							prtd.DefaultPageSettings.PaperSize = paperSize;
							prtd.DefaultPageSettings.Landscape = useLandscape;
							prtd.DefaultPageSettings.Margins = new Margins(
													(int)_sptTxtControl.PageMargins.Left,
													(int)_sptTxtControl.PageMargins.Right,
													(int)_sptTxtControl.PageMargins.Top,
													(int)_sptTxtControl.PageMargins.Bottom
													);
						}
						_sptTxtControl.Print(prtd);
					}
				}
				else
				{
					// Fast printing skips the dialog and sends every page to the PrintDocument's
					// default printer.
					prtd.PrinterSettings.FromPage=1;
					prtd.PrinterSettings.ToPage = _sptTxtControl.Pages;
					_sptTxtControl.Print(prtd);
				}
			}
			catch (Exception o)
			{
				// Any failure, including a missing printer, is reported with the full exception
				// text.
				MessageBox.Show("Drukowanie zakończone niepowodzeniem. \n" + o);
			}
		}
		void _cmdAbout_Click(object sender, CommandEventArgs e)
		{
			MessageBox.Show(Utils.LibraryName, Utils.LibraryName);
		}
		void _cmdExit_Click(object sender, CommandEventArgs e)
		{
			// Only raises ExitSputnikTemplateEditor for the host; the editor does nothing else
			// here and does not close itself.
			if (onExitSputnikTemplateEditor != null)
				onExitSputnikTemplateEditor(this, new EventArgs());
		}
		void _cmdCopy_Click(object sender, CommandEventArgs e)
		{
			_sptTxtControl.Copy();
		}
		void _cmdPaste_Click(object sender, CommandEventArgs e)
		{
			_sptTxtControl.Paste();
		}
		void _cmdCut_Click(object sender, CommandEventArgs e)
		{
			_sptTxtControl.Cut();
		}
		void _cmdSelectAll_Click(object sender, CommandEventArgs e)
		{
			_sptTxtControl.SelectAll();
		}
		void _cmdFind_Click(object sender, CommandEventArgs e)
		{
			_sptTxtControl.Find();
		}
		void _cmdReplace_Click(object sender, CommandEventArgs e)
		{
			_sptTxtControl.Replace();
		}
		/// <summary>
		/// Each view command unchecks the other, so at most one of the two shows as checked after a
		/// click.
		/// </summary>
		void _cmdNormalView_Click(object sender, CommandEventArgs e)
		{
			_sptTxtControl.ViewMode = ViewMode.Draft;
			_cmdPageArrangement.IsChecked = false;
		}
		void _cmdPageArrangement_Click(object sender, CommandEventArgs e)
		{
			_sptTxtControl.ViewMode = ViewMode.Print;
			_cmdNormalView.IsChecked = false;
		}
		/// <summary>
		/// Activates the existing header, or adds one first when GetItem returns null, so repeated
		/// clicks never add a second header.
		/// </summary>
		void _cmdHeader_Click(object sender, CommandEventArgs e)
		{
			if (_sptTxtControl.HeadersAndFooters.GetItem(HeaderFooterType.Header) != null)
				_sptTxtControl.HeadersAndFooters.GetItem(HeaderFooterType.Header).Activate();
			else {
				_sptTxtControl.HeadersAndFooters.Add(HeaderFooterType.Header);
				_sptTxtControl.HeadersAndFooters.GetItem(HeaderFooterType.Header).Activate();
			}
		}
		void _cmdFooter_Click(object sender, CommandEventArgs e)
		{
			if (_sptTxtControl.HeadersAndFooters.GetItem(HeaderFooterType.Footer) != null)
				_sptTxtControl.HeadersAndFooters.GetItem(HeaderFooterType.Footer).Activate();
			else
			{
				_sptTxtControl.HeadersAndFooters.Add(HeaderFooterType.Footer);
				_sptTxtControl.HeadersAndFooters.GetItem(HeaderFooterType.Footer).Activate();
			}
		}
		/// <summary>
		/// Both command bars follow the command's checked state at the moment of the click.
		/// </summary>
		void _cmdButtonsBar_Click(object sender, CommandEventArgs e)
		{

			_uiTextButtonsCommandBar.Visible = _cmdButtonsBar.IsChecked;
			_uiBasicCommandBar.Visible = _cmdButtonsBar.IsChecked;
		}
		void _cmdRuler_Click(object sender, CommandEventArgs e)
		{
			_uiRulerBar.Visible = _cmdRuler.IsChecked;
			
		}
		void _cmdStatusBar_Click(object sender, CommandEventArgs e)
		{
			_uiStatusBar.Visible = _cmdStatusBar.IsChecked;
		}
		void _cmdDBTextFields_Click(object sender, CommandEventArgs e)
		{
			_uiSecondPanel.Visible = _cmdDBTextFields.IsChecked;
		}
		void _cmdInsertFile_Click(object sender, CommandEventArgs e)
		{
			// FileInserter gets this editor and is shown modeless, so editing can go on while it
			// is open.
			FileInserter fi = new FileInserter(this);
			fi.Show();
		}
		void _cmdInsertPicture_Click(object sender, CommandEventArgs e)
		{
			OpenFileDialog ofd = new OpenFileDialog();
			ofd.Filter = "Pliki obrazów (*.bmp, *.tif, *.wmf, *.png, *.jpg, *.jpeg, *.gif)|*.bmp; *.tif; *.wmf; *.png; *.jpg; *.jpeg; *.gif";
			if (ofd.ShowDialog(this) == DialogResult.OK)
			{
				// The image goes in at the current input position, is saved as data, can be sized
				// and moved, and starts at 100 percent scaling on both axes.
				TXTextControl.Image img = new TXTextControl.Image(ofd.FileName, 0);
				img.SaveMode = ImageSaveMode.SaveAsData;
				img.Sizeable = true; img.Moveable = true;
				img.HorizontalScaling = 100;
				img.VerticalScaling = 100;
				_sptTxtControl.Images.Add(img, _sptTxtControl.InputPosition.TextPosition);
			}
		}
		void _cmdInsertPageEnd_Click(object sender, CommandEventArgs e)
		{
			// The form feed replaces the current selection, so any selected text is lost when the
			// break is inserted.
			_sptTxtControl.Selection.Text = "\f";
		}
		void _cmdInsertPageNumber_Click(object sender, CommandEventArgs e)
		{
			// Makes sure a header or footer exists at the chosen place, activates it, and adds an
			// editable, deletable page number field with the chosen start number and style.
			Dialogs.PageNumberDialog pnd = new Dialogs.PageNumberDialog();
			if (pnd.ShowDialog() == DialogResult.OK)
			{
				if (_sptTxtControl.HeadersAndFooters.GetItem(pnd.Place) == null)
				{
					_sptTxtControl.HeadersAndFooters.Add(pnd.Place);
				}
				_sptTxtControl.HeadersAndFooters.GetItem(pnd.Place).Activate();
				PageNumberField pf = new PageNumberField(pnd.StartNumber, pnd.Style);
				pf.ShowActivated = true;
				pf.Deleteable = true;
				pf.Editable = true;
				pf.DoubledInputPosition = true; 
				_sptTxtControl.HeadersAndFooters.GetItem(pnd.Place).PageNumberFields.Add(pf);
				
			}

		}
		void _cmdInsertTodayDate_Click(object sender, CommandEventArgs e)
		{
			// Uses the current culture's short date format and replaces any selected text.
			_sptTxtControl.Selection.Text = DateTime.Now.ToShortDateString();
		}
		




	}
}
