// Stand-in for Microsoft Word's interop types (Word is a host program that these machines lack, and no
// registry serves its interop assembly). Only the members that AppContext.LlbBookClick and CommondWeb call.
// Opening a document hands it to the system's default program for that file.
namespace Microsoft.Office.Interop.Word
{
    public interface _Application
    {
        bool Visible { get; set; }
        Documents Documents { get; }
    }

    public class Application : _Application
    {
        public bool Visible { get; set; }
        public Documents Documents { get; } = new Documents();
    }

    public class Documents
    {
        public object Open(ref object FileName, ref object ConfirmConversions, ref object ReadOnly, ref object AddToRecentFiles,
            ref object PasswordDocument, ref object PasswordTemplate, ref object Revert, ref object WritePasswordDocument,
            ref object WritePasswordTemplate, ref object Format, ref object Encoding, ref object Visible,
            ref object OpenAndRepair, ref object DocumentDirection, ref object NoEncodingDialog, ref object XMLTransform)
        {
            return System.Diagnostics.Process.Start(FileName.ToString());
        }
    }
}
