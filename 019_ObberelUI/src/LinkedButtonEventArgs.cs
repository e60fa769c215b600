using System;
using System.Collections.Generic;

namespace Obberel.UI
{
    /// <summary>What a linked button opens: the kind of record and its key values.</summary>
    public class LinkedButtonEventArgs : EventArgs
    {
        public BoLinkedObject LinkedObjectType { get; set; }
        public List<object> Values { get; set; } = new List<object>();
    }
}
