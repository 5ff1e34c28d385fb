// Stand-in for Microsoft.Office.Interop.Word: one document that holds its fields in order. Each
// mail-merge field is inserted at the selection, which then moves past it, in the colour the
// selection's font has at that moment.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Microsoft.Office.Interop.Word
{
    public enum WdColorIndex
    {
        wdAuto = 0,
        wdRed = 6
    }

    public enum WdMailMergeComparison
    {
        wdMergeIfEqual = 0
    }

    public class Application
    {
        public Selection Selection { get; } = new Selection();
    }

    public class Selection
    {
        public Selection()
        {
            Document = new Document(this);
        }

        public Document Document { get; }
        public Font Font { get; } = new Font();
        /// <summary>Index in Document.Fields where the next field goes.</summary>
        public int Start { get; set; }
        public Range Range => new Range { Start = Start };
    }

    public class Range
    {
        public int Start { get; set; }
    }

    public class Font
    {
        public WdColorIndex ColorIndex { get; set; }
    }

    public class Field
    {
        public string Code { get; set; }
        public WdColorIndex ColorIndex { get; set; }
    }

    public class Document
    {
        public Document(Selection selection)
        {
            MailMerge = new MailMerge(selection);
        }

        public MailMerge MailMerge { get; }
        public List<Field> Fields { get; } = new List<Field>();
    }

    public class MailMerge
    {
        public MailMerge(Selection selection)
        {
            Fields = new MailMergeFields(selection);
        }

        public MailMergeFields Fields { get; }
    }

    public class MailMergeFields
    {
        private readonly Selection itsSelection;

        public MailMergeFields(Selection selection)
        {
            itsSelection = selection;
        }

        public void Add(Range Range, string Name)
        {
            Insert(Range, "MERGEFIELD " + Name);
        }

        /// <summary>
        /// The AutoText slots are not used; of CompareTo, TrueText and FalseText those left
        /// Type.Missing are left out of the field code.
        /// </summary>
        public void AddIf(Range Range, string MergeField, WdMailMergeComparison Comparison, object CompareTo,
            object TrueAutoText, object TrueText, object FalseAutoText, object FalseText)
        {
            var texts = new[] { CompareTo, TrueText, FalseText }
                .Where(t => t != Type.Missing).Select(t => "\"" + t + "\"");
            // wdMergeIfEqual is the only comparison the add-in uses.
            Insert(Range, "IF { MERGEFIELD " + MergeField + " } = " + string.Join(" ", texts));
        }

        private void Insert(Range range, string code)
        {
            itsSelection.Document.Fields.Insert(range.Start, new Field { Code = code, ColorIndex = itsSelection.Font.ColorIndex });
            itsSelection.Start = range.Start + 1;
        }
    }
}
