/*
 * Plain holder of seven settable strings for labels, list titles and messages. It has no logic of
 * its own.
 */
using System;

namespace Revisal.Entities
{
    public class Strings
    {
        public String LabelName { get; set; }
        public String StareMutare { get; set; }
        public String StareMutarePlural { get; set; }
        public String OperateAllMessage { get; set; }
        public String AlreadySelectedMessage { get; set; }
        public string ContracteListListTitle { get; set; }
        public string ContracteListSelectedListTitle { get; set; }
    }
}
