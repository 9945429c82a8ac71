/*
 * Holds a serial number and the MessageManager passed at construction; DoRequest is an empty
 * virtual method for derived classes to override.
 */
using System.Windows.Forms;

namespace PelleNia
{
    public class MessageContext
    {
        public int SerialNumber;
        protected MessageManager messageManager;

        public MessageContext(MessageManager MessageManager)
        {
            messageManager = MessageManager;
        }

        public virtual void DoRequest()
        {
        }
    }
}
