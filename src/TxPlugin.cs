/*
 * Holds a command name and a Janus command-bar UICommand together with a SputnikTemplateEditor
 * reference, all as plain get/set properties with no checks.
 */
using Janus.Windows.UI.CommandBars;
using System;

namespace PritaTec
{
   public class TxPlugin
   {
      private String _commandName;
      private UICommand _command;
      private SputnikTemplateEditor _sputnikTxEditor;

      public TxPlugin()
         : base()
      {
      }

      public String CommandName
      {
         get { return _commandName; }
         set { _commandName = value; }
      }

      public UICommand Command
      {
         get { return _command; }
         set { _command = value; }
      }

      public SputnikTemplateEditor SputnikTxEditor
      {
         get { return _sputnikTxEditor; }
         set { _sputnikTxEditor = value; }
      }
   }
}
