/*
 * Stores one audit trail record with its user, message kind, local timestamp and a packed string
 * of argument values. The constructor packs each argument as its runtime type name and invariant
 * text, separated by the record separator and closed by the group separator. DecodeValues splits
 * that string, turns each piece back into a typed object through DecodeValue, translates
 * TestResults values and pads the list for printing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LS20.ExtensionMethods;
using LS20.Models.AuditTrail;

namespace LS20.Models.Database
{
    public class AuditTrailEntry
    {
        private const char GroupSeparator = '\u001D';

        private const char RecordSeparator = '\u001E';
        
        public AuditTrailEntry(string user, AuditTrailMessage type, object[] list = null)
        {
            Message = type;
            Values = EncodeValues(list);
            User = user;
            Timestamp = DateTime.Now;
        }

        public AuditTrailEntry()
        {
        }

        public int AuditTrailEntryId { get; set; }
        public AuditTrailMessage Message { get; set; }
        public DateTime Timestamp { get; set; }
        public string User { get; set; }

        public string Values { get; set; }

        public object[] DecodeValues()
        {
            var list = new List<object>();

            var pairs = Values?.Split(GroupSeparator);
            if (pairs != null)
                foreach (var pair in pairs)
                    if (!string.IsNullOrWhiteSpace(pair))
                    {
                        var keyValue = pair.Split(RecordSeparator);
                        // Piece 0 is the type name written by EncodeValues and piece 1 is the
                        // value text.
                        var tempVariable = keyValue[1].DecodeValue(keyValue[0]);
                        //localize strings before adding them to the print list
                        if (tempVariable is Enums.TestResults value)
                            tempVariable = value.Translate();

                        list.Add(tempVariable);
                    }

            // Pads to at least ten items, e.g. two stored values give those two plus eight "~";
            // more than ten are all kept.
            while (list.Count < 10)
                list.Add("~");

            return list.ToArray();
        }

        /// <summary>
        /// A null or empty argument list gives a null Values, which DecodeValues reads as no
        /// values.
        /// </summary>
        private static string EncodeValues(params object[] list)
        {
            return list == null || list.Length == 0
                ? null
                : list.Aggregate(string.Empty, (current, o) =>
                    current + FormattableString.Invariant($"{o.GetType()}{RecordSeparator}{o}{GroupSeparator}"));
        }
    }
}
