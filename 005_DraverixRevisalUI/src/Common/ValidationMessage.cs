/*
 * Wraps a validation message as an entity so it can be listed. Messages whose info is not root are
 * indented by four spaces, so they appear below their root message.
 */
using Caliburn.PresentationFramework.ApplicationModel;
using Revisal.Entities;
using uNhAddIns.Adapters;
using uNhAddIns.Entities;
using Caliburn.PresentationFramework;
using NHibernate;

namespace Draverix.Revisal.UI.Common
{
    public class ValidationMessage : Entity
    {
        public ValidationMessage(string message)
        {
            this.Message = message;
        }
        public ValidationMessage(IInvalidValueInfo invalidValueInfo)
        {
            Message = invalidValueInfo.IsRoot() ? invalidValueInfo.Message : ("    " + invalidValueInfo.Message);
        }
        public string Message { get; set; }
    }
}
