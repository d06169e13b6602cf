/*
 * Declares delegate types for events carrying a Guid, a string, or merge progress arguments.
 */
namespace PritaTec
{
   public delegate void EventWithGuidHandler(object Sender, EventArgsWithGuid args);
   public delegate void EventWithStringHandler(object Sender, EventArgsWithString args);

   public delegate void MergeProgressEvent(object Sender, MergeProgessArgument arg);
}
