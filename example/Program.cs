// Plays Word's part for the add-in: hands ThisAddIn a Word application with a blank document,
// raises the ribbon's Load, then raises the ribbon's events for the commands read from standard
// input, printing the ribbon and the document after each.
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Office.Interop.Word;
using Microsoft.Office.Tools.Ribbon;

namespace WordHost
{
    /// <summary>
    /// Main takes the place of Word, and Run, Find and Print act on the ribbon the way a user would
    /// see and use it.
    /// </summary>
    internal static class Program
    {
        /// <summary>
        /// The add-in's file dialog is a Windows Forms OpenFileDialog, which can only be shown from
        /// a single-threaded apartment.
        /// </summary>
        [STAThread]
        private static void Main()
        {
            var word = new Application();
            // The constructor stores the application in ThisAddIn.Instance, so it must run before
            // the ribbon exists for the ribbon to reach this same Word.
            var ribbon = new PelvoLor.ThisAddIn(word).CreateRibbonObjects();
            // Nothing fills the ribbon until Load is raised, so the first Print comes after it.
            ribbon.PerformLoad();
            Print(ribbon.Tabs[0], word);
            string line;
            // ReadLine gives null at the end of input, which ends the host.
            while ((line = Console.ReadLine()) != null)
            {
                // Splitting into at most two parts keeps spaces inside labels, so "click
                // Claim/Claim Number" gives "click" and "Claim/Claim Number"; a line with no space
                // gives an empty argument.
                var parts = line.Split(new[] { ' ' }, 2);
                if (Run(ribbon.Tabs[0], parts[0], parts.Length > 1 ? parts[1] : ""))
                {
                    Print(ribbon.Tabs[0], word);
                }
                else
                {
                    Console.WriteLine("Unknown command, workflow or label: " + line);
                }
            }
        }

        /// <summary>
        /// "workflow NAME" selects NAME and raises SelectionChanged; "click A/B" raises Click on
        /// the visible button reached through those labels.
        /// </summary>
        private static bool Run(RibbonTab tab, string command, string argument)
        {
            if (command == "workflow")
            {
                // The first drop-down in any group is taken, whether it is visible or not.
                var list = tab.Groups.SelectMany(g => g.Items).OfType<RibbonDropDown>().First();
                var item = list.Items.FirstOrDefault(i => i.Label == argument);
                if (item == null)
                {
                    return false;
                }
                // Setting the selection raises no event, so SelectionChanged is raised by hand as
                // Office would raise it.
                list.SelectedItem = item;
                list.PerformSelectionChanged();
                return true;
            }
            // A path that reaches a menu or label rather than a button becomes null through the
            // cast and reports the line as unknown.
            var button = command == "click" ? Find(tab, argument.Split('/')) as RibbonButton : null;
            button?.PerformClick();
            return button != null;
        }

        private static IEnumerable<RibbonControl> Children(RibbonControl control)
        {
            // Only tabs, groups and menus are walked; drop-down items are never searched or
            // printed as children.
            var children = (control as RibbonTab)?.Groups ?? (control as RibbonGroup)?.Items
                ?? (control as RibbonMenu)?.Items ?? Enumerable.Empty<RibbonControl>();
            // Hidden controls are skipped, so Find and Print see only what the chosen workflow
            // shows.
            return children.Where(c => c.Visible);
        }

        /// <summary>
        /// Looks through containers whose label is not on the path, such as "Select Fields:".
        /// </summary>
        private static RibbonControl Find(RibbonControl parent, string[] labels)
        {
            foreach (var child in Children(parent))
            {
                // For the path Claim/Claim Number, an unlabelled group does not match and is
                // searched with the whole path, the menu "Claim" matches and is searched with
                // ["Claim Number"], and the button with that label ends the search; the first
                // match in depth-first order wins.
                var found = child.Label != labels[0] ? Find(child, labels)
                    : labels.Length == 1 ? child : Find(child, labels.Skip(1).ToArray());
                if (found != null)
                {
                    return found;
                }
            }
            return null;
        }

        private static void Print(RibbonControl control, string indent)
        {
            var menu = control as RibbonMenu;
            var list = control as RibbonDropDown;
            var text = control is RibbonButton ? "[" + control.Label + "]"
                : control is RibbonLabel ? "Label: \"" + control.Label + "\""
                : list != null ? "Workflows: " + string.Join(", ", list.Items.Select(i => (i == list.SelectedItem ? "*" : "") + i.Label))
                : menu != null ? control.Label + (menu.ShowImage ? " (image)" : " (no image)")
                : control.Label;
            // A control with no label and no special kind prints nothing and does not indent its
            // children.
            if (text != null)
            {
                Console.WriteLine(indent + text);
                indent += "  ";
            }
            foreach (var child in Children(control))
            {
                Print(child, indent);
            }
        }

        private static void Print(RibbonTab tab, Application word)
        {
            Print(tab, "");
            Console.WriteLine("Document:");
            // Fields are listed in document order, each as in "{ MERGEFIELD ClaimNumber } wdAuto".
            foreach (var field in word.Selection.Document.Fields)
            {
                Console.WriteLine("  { " + field.Code + " } " + field.ColorIndex);
            }
            Console.WriteLine();
        }
    }
}
