// The customize dialogs the editor offers when the command manager asks for them (SputnikTemplateEditor.cs).
namespace Sputnik.Framework.Ui
{
    public class CustomizeCommandManagerDialog : Janus.Windows.UI.CommandBars.CustomizeForm { }

    public class KeyboardCommandManagerDialog : Janus.Windows.UI.CommandBars.CustomizeKeyboardForm { }
}
