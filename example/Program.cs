/*
 * Prints every language row of the module named in the first argument, then each later argument's
 * text, both bare and with the fallback "(no text)". It then builds a GridView with one column per
 * field, passes it to LanguageManager.GridViewSetCaption, and prints the caption each column
 * received.
 */
using System;
using System.Data;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;

namespace Torvoza.Eip.Example
{
    /// <summary>
    /// Calls LanguageManager as the program's forms do: it reads MyRegent.db3 beside Example.exe.
    /// </summary>
    internal static class Program
    {
        private static int Main(string[] args)
        {
            // A module ID and at least one field are both required, so fewer than two arguments
            // print the usage line and exit with code 1.
            if (args.Length < 2)
            {
                Console.WriteLine("usage: Example.exe moduleID field [field ...]");
                return 1;
            }

            string moduleID = args[0];
            Console.WriteLine("Rows of {0}:", moduleID);
            // The ID, A, B and C columns are read by name, so a returned table without any of them
            // makes the DataRow indexer throw.
            foreach (DataRow row in LanguageManager.GetLanguage(moduleID).Rows)
                Console.WriteLine("  {0} | {1} | {2} | {3}", row["ID"], row["A"], row["B"], row["C"]);

            Console.WriteLine("Texts (text / text or default):");
            GridView gridView = new GridView();
            // The loop starts at 1 because args[0] is the module ID, so "frmorder OrderNo Qty"
            // looks up OrderNo and then Qty.
            for (int i = 1; i < args.Length; i++)
            {
                Console.WriteLine("  {0}: {1} / {2}", args[i], LanguageManager.GetLanguage(moduleID, args[i]), LanguageManager.GetLanguage(moduleID, args[i], "(no text)"));
                gridView.Columns.Add(new GridColumn { FieldName = args[i] });
            }

            // This call comes after the loop, so every column already exists when captions are
            // assigned.
            LanguageManager.GridViewSetCaption(gridView, moduleID);
            Console.WriteLine("Captions:");
            foreach (GridColumn column in gridView.Columns)
                Console.WriteLine("  {0}: {1}", column.FieldName, column.Caption);

            return 0;
        }
    }
}
