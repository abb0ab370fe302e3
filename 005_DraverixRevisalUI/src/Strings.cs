/*
 * Settable UI texts: a label, singular and plural state names, two messages and two list titles,
 * with no defaults.
 */
using Revisal.Entities;

namespace Draverix.Revisal.UI
{
    public class Strings
    {
        public string LabelName { get; set; }
        public string StareMutare { get; set; }
        public string StareMutarePlural { get; set; }
        public string OperateAllMessage { get; set; }
        public string AlreadySelectedMessage { get; set; }
        public string ContracteListListTitle { get; set; }
        public string ContracteListSelectedListTitle { get; set; }
    }
}
