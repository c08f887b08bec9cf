/* Outlook Object Library
 * 
 * Reference this file and copy below definitons of:
 *          Application, MailItem, Attachments, Attachment, OlItemType, OlAttachmentType,
 *          Recipient, Recipients
 * to use Outlook's functionality for sending email reports.
 */

namespace Microsoft.Office.Interop.Outlook
{
    using System;
    using System.Reflection;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.ComTypes;
    using System.Windows.Forms;
    
    /// <summary>
    /// Declares only Add. TypeIdentifier with the GUID lets the runtime treat this local interface
    /// as equivalent to Outlook's own. Each DispId names the member that the late-bound IDispatch
    /// call is routed to.
    /// </summary>
    [TypeIdentifierAttribute()]
    [DefaultMemberAttribute("Item")]
    [GuidAttribute("0006303C-0000-0000-C000-000000000046")]
    [InterfaceTypeAttribute(ComInterfaceType.InterfaceIsIDispatch)]
    [ComImport()]
    public interface Attachments : System.Collections.IEnumerable
    {
        
        /// <summary>
        /// Arguments are passed as VARIANTs. An omitted optional object argument is sent as
        /// missing, so Outlook applies its own default for type, position and display name.
        /// </summary>
        [DispIdAttribute(101)]
        [return: MarshalAs(UnmanagedType.Interface)]
        Attachment Add([In][MarshalAs(UnmanagedType.Struct)] object Source, [In][MarshalAs(UnmanagedType.Struct)][Optional()] object Type, [In][MarshalAs(UnmanagedType.Struct)][Optional()] object Position, [In][MarshalAs(UnmanagedType.Struct)][Optional()] object DisplayName);
        }

    /// <summary>
    /// Values are passed unchanged to CreateItem, so they must keep Outlook's numbering. The
    /// identifier's scope and name make this enum equivalent to Outlook's.
    /// </summary>
    [TypeIdentifierAttribute("00062fff-0000-0000-c000-000000000046", "Microsoft.Office.Interop.Outlook.OlItemType")]
    public enum OlItemType
    {
        olMailItem = 0,
        olAppointmentItem = 1,
        olContactItem = 2,
        olTaskItem = 3,
        olJournalItem = 4,
        olNoteItem = 5,
        olPostItem = 6,
        olDistributionListItem = 7,
        }

    [TypeIdentifierAttribute()]
    [GuidAttribute("00063045-0000-0000-C000-000000000046")]
    [InterfaceTypeAttribute(ComInterfaceType.InterfaceIsIDispatch)]
    [ComImport()]
    public interface Recipient
    {
        /// <summary>
        /// Returns whether Outlook could match the recipient's name against its address book.
        /// </summary>
        [DispIdAttribute(113)]
        bool Resolve();
        }
    [TypeIdentifierAttribute()]
    [DefaultMemberAttribute("Item")]
    [GuidAttribute("0006303B-0000-0000-C000-000000000046")]
    [InterfaceTypeAttribute(ComInterfaceType.InterfaceIsIDispatch)]
    [ComImport()]
    public interface Recipients : System.Collections.IEnumerable
    {

        /// <summary>
        /// The name is marshalled as a BSTR, and the returned Recipient can then be checked with
        /// Resolve.
        /// </summary>
        [DispIdAttribute(111)]
        [return: MarshalAs(UnmanagedType.Interface)]
        Recipient Add([In][MarshalAs(UnmanagedType.BStr)] string Name);
        }

    /// <summary>
    /// Outlook itself, created through its class id; CreateItem returns the new item late-bound, as embedded interop types do.
    /// </summary>
    [GuidAttribute("00063001-0000-0000-C000-000000000046")]
    [InterfaceTypeAttribute(ComInterfaceType.InterfaceIsIDispatch)]
    [CoClassAttribute(typeof(ApplicationClass))]
    [ComImport()]
    public interface Application
    {
        /// <summary>
        /// Typed dynamic so that members resolve at run time. For olMailItem, the result can be
        /// cast to MailItem.
        /// </summary>
        [DispIdAttribute(266)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        dynamic CreateItem([In] OlItemType ItemType);
        }

    /// <summary>
    /// Because Application carries CoClass, creating Application with new activates this class by
    /// its GUID, so the class needs no members.
    /// </summary>
    [GuidAttribute("0006F03A-0000-0000-C000-000000000046")]
    [ClassInterfaceAttribute(ClassInterfaceType.None)]
    [ComImport()]
    public class ApplicationClass
    {
        }

    [TypeIdentifierAttribute()]
    [GuidAttribute("00063034-0000-0000-C000-000000000046")]
    [InterfaceTypeAttribute(ComInterfaceType.InterfaceIsIDispatch)]
    [ComImport()]
    public interface MailItem
    {
        /// <summary>
        /// All string properties are marshalled as BSTRs. Body sets plain text and HTMLBody sets
        /// formatted text.
        /// </summary>
        [DispIdAttribute(55)]
        string Subject { [return: MarshalAs(UnmanagedType.BStr)] get; [param: In][param: MarshalAs(UnmanagedType.BStr)] set; }

        [DispIdAttribute(37120)]
        string Body { [return: MarshalAs(UnmanagedType.BStr)] get; [param: In][param: MarshalAs(UnmanagedType.BStr)] set; }

        [DispIdAttribute(62468)]
        string HTMLBody { [return: MarshalAs(UnmanagedType.BStr)] get; [param: In][param: MarshalAs(UnmanagedType.BStr)] set; }

        [DispIdAttribute(63508)]
        Recipients Recipients { [return: MarshalAs(UnmanagedType.Interface)] get; }

        /// <summary>
        /// Recipients and Attachments are get-only, so items are added through the returned
        /// collections before Send is called.
        /// </summary>
        [DispIdAttribute(63509)]
        Attachments Attachments { [return: MarshalAs(UnmanagedType.Interface)] get; }

        [DispIdAttribute(61557)]
        void Send();
        }

    /// <summary>
    /// Has no members, so the object that Add returns can be held but not inspected through this
    /// interface.
    /// </summary>
    [TypeIdentifierAttribute()]
    [GuidAttribute("00063007-0000-0000-C000-000000000046")]
    [InterfaceTypeAttribute(ComInterfaceType.InterfaceIsIDispatch)]
    [ComImport()]
    public interface Attachment
    {
        }

    /// <summary>
    /// olByValue (1) attaches a copy of the file.
    /// </summary>
    [TypeIdentifierAttribute("00062fff-0000-0000-c000-000000000046", "Microsoft.Office.Interop.Outlook.OlAttachmentType")]
    public enum OlAttachmentType
    {
        olByValue = 1,
        }
}
