/*
 * Dialog that e-mails one file, whose path is given at construction, through a locally installed
 * Microsoft Outlook using COM interop. Submit copies the recipient and message text boxes into two
 * dependency properties, builds an HTML mail from fixed instructions plus the user's message,
 * attaches the file, sends the mail and then closes the window. Any exception during sending is
 * caught and reported in a message box instead of the success notice.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.IO;


using Microsoft.Office.Interop.Outlook;

namespace PellaRen
{
    /// <summary>
    /// Interaction logic for SolutionsLibraryShareSolution.xaml
    /// </summary>
    public partial class SolutionsLibraryShareSolution : Window
    {

        /// <summary>
        /// Path of the attached file, set once by the constructor.
        /// </summary>
        private string FilePath;
        public SolutionsLibraryShareSolution(string filePath)
        {
            InitializeComponent();
            FilePath = filePath;
        }

        /// <summary>
        /// The window closes after the send attempt whether or not it worked, because the send
        /// method shows its own result.
        /// </summary>
        private void Submitbutton_Click(object sender, RoutedEventArgs e)
        {
            sendEMailThroughOUTLOOK();
            Close();
        }

        /// <summary>
        /// Backing store for RecipientAddress, registered without metadata, so its default is null.
        /// </summary>
        public static readonly DependencyProperty RecipientAddressProperty =
            DependencyProperty.Register("RecipientAddress", typeof(string), typeof(SolutionsLibraryShareSolution));

        public static readonly DependencyProperty UserMessageProperty =
            DependencyProperty.Register("UserMessage", typeof(string), typeof(SolutionsLibraryShareSolution));

        public void sendEMailThroughOUTLOOK()
		{
            Boolean EmailSent = false;

            try
            {
                // The text box values are copied into the dependency properties so the message
                // boxes below can report the address.
                RecipientAddress = RecipientAddressTextBox.Text;
                UserMessage = messageTextBox.Text;

                //UserMessage has CR to replace with "<br/>"
                String sUserMessage = UserMessage;
                // The body is HTML, where plain line breaks would collapse, so each CRLF becomes a
                // <br/> tag.
                sUserMessage = sUserMessage.Replace("\r\n", "<br/>");
                

                Microsoft.Office.Interop.Outlook.Application oApp;
                Microsoft.Office.Interop.Outlook.MailItem oMsg;
                // Creating the Application object starts or attaches to Outlook; if that fails, it
                // throws and the catch below reports the error.
                oApp = new Microsoft.Office.Interop.Outlook.Application();  
                oMsg = (Microsoft.Office.Interop.Outlook.MailItem)oApp.CreateItem(Microsoft.Office.Interop.Outlook.OlItemType.olMailItem);

                //Set the Properties of the oMsg, that is all the actual "Mail"

                oMsg.HTMLBody = "This is an automated message from EvteRexPlanner." 

                    + "<br/><br/>" + "Shared Solution Library files are attached."
                    + "<br/><br/>" + "To import this solution to your EvteRexPlanner Solution Library : "
                    + "<br/><br/>" + "1) Save attached shared solution file to your local directory"
                    + "<br/>" + "2) Open GalroNia Solution Library"
                    + "<br/>" + "3) Click 'Import Shared Solution' button to import this shared solution to your library"

		            + "<br/><br/>" + "Message From Sender : "
                    + "<br/>" + sUserMessage + "<br/>";

                //Add the Attachment to the Email.
                string sDisplayName = "Attachment";
                // The attachment position is set just past the length of the plain-text body, so
                // the attachment goes after the text.
                int iPosition = oMsg.Body.Length + 1;
                // By-value attaches a copy of the file's contents rather than a link to the file.
                int iAttachType = (int)OlAttachmentType.olByValue;

                Microsoft.Office.Interop.Outlook.Attachment oAttach = oMsg.Attachments.Add(FilePath, iAttachType, iPosition, sDisplayName);


                //Subject line
                oMsg.Subject = "Files From EvteRexPlanner";

                //Add a recipient
                
                Microsoft.Office.Interop.Outlook.Recipients oRecips = (Microsoft.Office.Interop.Outlook.Recipients)oMsg.Recipients;
                Microsoft.Office.Interop.Outlook.Recipient oRecip = (Microsoft.Office.Interop.Outlook.Recipient)oRecips.Add(RecipientAddress);

                // Resolve checks the address against Outlook's address books before the mail is
                // sent.
                oRecip.Resolve();


                //Send!
                oMsg.Send();

                //Clean up
                oRecip = null;
                oRecips = null;
                oMsg     = null;
                oApp     = null;

                //If there is a success here, tell please tell someone in a message box
                EmailSent = true;
            } //end of try
            catch (System.Exception)
            {
                // Every exception type ends up here, so a bad file path, a send failure and a
                // missing Outlook all give the same error message.
                EmailSent = false;
            }

            if (EmailSent)
                MessageBox.Show("Solution File & Message E-mailed to " + RecipientAddress, "Success", MessageBoxButton.OK, MessageBoxImage.Information);
            else
                MessageBox.Show("Solution File Not Sent. Please make sure an internet connection is availale and Microsoft Outlook is Installed." + RecipientAddress, "E-mail Error", MessageBoxButton.OK, MessageBoxImage.Information);


            }//End SEND OUTLOOK Email




        /// <summary>
        /// Closes the dialog without sending anything.
        /// </summary>
        private void Cancelbutton_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        /// <summary>
        /// CLR wrapper over the dependency property, set from the text box on each send.
        /// </summary>
        public string RecipientAddress
        {
            get { return (string)GetValue(RecipientAddressProperty); }
            set { SetValue(RecipientAddressProperty, value); }
        }

        public string UserMessage
        {
            get { return (string)GetValue(UserMessageProperty); }
            set { SetValue(UserMessageProperty, value); }

        }

    }
}
