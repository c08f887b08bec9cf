using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;


namespace GalroNia
{
    /// <summary>
    /// Interaction logic for SolutionsLibraryShareSolution.xaml
    /// </summary>
    public partial class SolutionsLibraryShareSolution : Window
    {
        String FilePath;
        /// <summary>
        /// filePath is not checked here, so a missing file only surfaces when it is attached.
        /// </summary>
        public SolutionsLibraryShareSolution(string filePath)
        {
            InitializeComponent();
            FilePath = filePath;
        }

        /// <summary>
        /// Submit Button click, send the e-mail and close the window
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Submitbutton_Click(object sender, RoutedEventArgs e)
        {
            // The send runs synchronously on the UI thread, and its success or error box is
            // dismissed before the window closes, whatever the outcome.
            sendEMailThroughOUTLOOK();
            this.Close();
            
        }




        /// <summary>
        /// Needs a local Outlook install that can be automated. Any exception from COM creation,
        /// the attachment path or sending is caught and reported rather than rethrown.
        /// </summary>
        public void sendEMailThroughOUTLOOK()
        {
            bool SmailSent = false;
            try
            {



                RecipientAddress = RecipientAddressTextBox.Text;
                UserMessage = messageTextBox.Text;
                String HTMLBodyFormattedUserMessage = UserMessage;
                // Only CRLF pairs become line breaks, and the text is inserted unescaped, so any
                // markup the user types is rendered as HTML in the mail body.
                HTMLBodyFormattedUserMessage = HTMLBodyFormattedUserMessage.Replace("\r\n", "<br/>"); ///put \r\n to <br/>

                // Create the Outlook application.
                Microsoft.Office.Interop.Outlook.Application oApp = new Microsoft.Office.Interop.Outlook.Application();


                // Create a new mail item.
                Microsoft.Office.Interop.Outlook.MailItem oMsg = oApp.CreateItem(Microsoft.Office.Interop.Outlook.OlItemType.olMailItem);
                        oMsg.HTMLBody = "This is an automated message from GalroNia.<br/><br/>Shared Solution Library files are attached.<br/><br/>To import this solution to your GalroNia Solution Library : <br/><br/>1) Save attached shared solution file to your local directory<br/>2) Open GalroNia Solution Library<br/>3) Click 'Import Shared Solution' button to import this shared solution to your library<br/><br/>Message From Sender : <br/>" + HTMLBodyFormattedUserMessage + "<br/>";



            // Create a string variable that contains the path 
            // for the file to be inserted.
                String sSource = FilePath;
                
                /// Use the Attachments collection to add the file.
                // Add a displayname and string. 
                String sDisplayName = "Attachment";
                // Body is read after HTMLBody is set, so the position points just past the
                // plain-text rendering of the instructions and message. For example, a
                // 300-character body gives position 301.
                int iPosition = (int)oMsg.Body.Length + 1;
                int iAttachType = (int)Microsoft.Office.Interop.Outlook.OlAttachmentType.olByValue;
                Microsoft.Office.Interop.Outlook.Attachment oAttach = oMsg.Attachments.Add
                                        (sSource, iAttachType, iPosition, sDisplayName);




                // Add a subject line.
                oMsg.Subject = "Files From GalroNia";

                // For shortcut to Recipients :
                Microsoft.Office.Interop.Outlook.Recipients oRecips = (Microsoft.Office.Interop.Outlook.Recipients)oMsg.Recipients;

                // Add the recipients to the message.
                Microsoft.Office.Interop.Outlook.Recipient oRecip = (Microsoft.Office.Interop.Outlook.Recipient)oRecips.Add(RecipientAddress);

                // Resolve's return value is ignored, so an unresolved address still goes to Send
                // and any failure appears only as an exception there.
                oRecip.Resolve();

                // Send.
                oMsg.Send();

                // Only the managed references are dropped here, and the Outlook COM objects stay
                // alive until garbage collection. They are not dropped when an exception skips
                // these lines.
                oRecip = null;
                oRecips = null;
                oMsg = null;
                oApp = null;

                SmailSent = true;

            }
            catch (Exception ex)
            {
                SmailSent = false;

                // The full exception text, including the stack trace, is shown. This box is
                // followed by the generic failure box below, so the user sees two dialogs.
                MessageBoxResult result = MessageBox.Show("Error : " + ex.ToString(), "Error Sending Solution File", MessageBoxButton.OK, MessageBoxImage.Error); 


            }


            // RecipientAddress is set before anything that can throw in the try block, so both
            // messages show what the user typed even when sending failed.
            if (SmailSent)
                MessageBox.Show("Solution File & Message E-mailed to " + RecipientAddress, "Success", MessageBoxButton.OK, MessageBoxImage.Information); /// Show user good email is being sent.
            else
                MessageBox.Show("Solution File Not Sent. Please make sure an internet connection is availale and Microsoft Outlook is Installed." + RecipientAddress, "E-mail Error", MessageBoxButton.OK, MessageBoxImage.Information);


        }




        /// <summary>
        /// Cancel Button CLick, Close Window
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Cancelbutton_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }


        /// <summary>
        /// Dependency Property Recipient Address
        /// </summary>
        public static readonly DependencyProperty RecipientAddressProperty =
        DependencyProperty.Register("RecipientAddress", typeof(string),
        typeof(SolutionsLibraryShareSolution));
        /// <summary>
        /// Recipient Address
        /// </summary>
        public string RecipientAddress
        {
            get { return (string)GetValue(RecipientAddressProperty); }
            set { SetValue(RecipientAddressProperty, value); }
        }
        /// <summary>
        /// Dependency Property UserMessage
        /// </summary>
        public static readonly DependencyProperty UserMessageProperty =
        DependencyProperty.Register("UserMessage", typeof(string),
        typeof(SolutionsLibraryShareSolution));
        /// <summary>
        /// User Message
        /// </summary>
        public string UserMessage
        {
            get { return (string)GetValue(UserMessageProperty); }
            set { SetValue(UserMessageProperty, value); }
        }
    }
}
