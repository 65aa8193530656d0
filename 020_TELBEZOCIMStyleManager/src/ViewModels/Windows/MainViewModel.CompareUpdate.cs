/*
 * Pushes edited style values from a comparison table back onto the matching rows of the full style
 * list. Each row of CompareStyleListDataTable is matched against AllStyleListDataTable, either by
 * Name or by the Layer and Description pair, depending on the user's MatchByCmbBoxIndex setting.
 * For every matched row, a set of columns chosen by its ObjectTypeCode is compared as text. Each
 * difference is handed to ChangeValueAfterEditing with the row's Handle, the column name, the new
 * value and the old value. If the comparison table lacks a required column, a message box is shown
 * and the method stops, and only a run that gets through every row reaches the final
 * CopyDataTableRedoUndo call.
 */
using TELBEZO.C3D.Shared.ViewModels;
using System;
using System.Linq;

namespace TELBEZO.CIM.StyleManager.ViewModels.Windows
{
    public partial class MainViewModel : CivilMainViewModelBase
    {
      /// <summary>
      /// Works one comparison row at a time. If a column check fails partway, the rows handled
      /// before it have already had their differences passed to ChangeValueAfterEditing, and this
      /// method does nothing to reverse them. An empty comparison table skips the loop and goes
      /// straight to CopyDataTableRedoUndo.
      /// </summary>
      public void CompareDataUpdate()
      {
        // table2 holds the incoming values, which the error messages below call the CSV data.
        // table3 is the list whose rows are matched, and its values count as the old ones in every
        // change.
        System.Data.DataTable table2 = CompareStyleListDataTable;
        System.Data.DataTable table3 = AllStyleListDataTable;
        for (int index1 = 0; index1 < table2.Rows.Count; ++index1)
        {
          // A fresh view over the full list is built for each comparison row, so every RowFilter
          // starts from all rows rather than from the previous row's matches.
          System.Data.DataView dataView = new System.Data.DataView(table3);
          // A setting value of 1 matches by Name alone. Any other value matches by Layer and
          // Description together, so both must be equal for a row to match.
          if (TELBEZO.CIM.StyleManager.Settings.UserSettings.CurrentSettings.MatchByCmbBoxIndex == 1)
          {
            // The column checks sit inside the loop, but the columns do not change between rows,
            // so in practice they either fail on the first row or never.
            if (!table2.Columns.Contains("Name"))
            {
              System.Windows.Forms.MessageBox.Show("No 'Name' column found, this column is required.", "Something wrong", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
              return;
            }
            // Single quotes are doubled because RowFilter string literals are wrapped in single
            // quotes. For example, the name Pipe's becomes [Name] = 'Pipe''s'. Without the
            // doubling, the quote would end the literal early and break the expression.
            dataView.RowFilter = "[Name] = '" + table2.Rows[index1]["Name"].ToString().Replace("'", "''") + "'";
          }
          else
          {
            System.Data.DataColumnCollection columns = table2.Columns;
            if (!columns.Contains("Layer"))
            {
              System.Windows.Forms.MessageBox.Show("No 'Layer' column found, this column is required.", "Something wrong", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
              return;
            }
            if (!columns.Contains("Description"))
            {
              System.Windows.Forms.MessageBox.Show("No 'Description' column found, this column is required.", "Something wrong", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
              return;
            }
            // Both values are escaped in the same way. A full-list row matches only when its Layer
            // and its Description both equal those of the comparison row, so a change to either
            // one in the CSV means the row no longer matches.
            dataView.RowFilter = "[Layer] = '" + table2.Rows[index1]["Layer"].ToString().Replace("'", "''") + "' AND [Description] = '" + table2.Rows[index1]["Description"].ToString().Replace("'", "''") + "'";
          }
          // Each missing name is appended with a leading carriage return and dash, so the string
          // stays empty only when every listed column exists. Name is not in this list, because
          // only the Name branch above needs it.
          string missingColumns = "";
          System.Data.DataColumnCollection columns1 = table2.Columns;
          if (!columns1.Contains("Layer"))
            missingColumns += "\r- Layer";
          if (!columns1.Contains("Description"))
            missingColumns += "\r- Description";
          if (!columns1.Contains("Color"))
            missingColumns += "\r- Color";
          if (!columns1.Contains("Linetype"))
            missingColumns += "\r- Linetype";
          if (!columns1.Contains("Lineweight"))
            missingColumns += "\r- Lineweight";
          if (!columns1.Contains("Merge"))
            missingColumns += "\r- Merge";
          if (!columns1.Contains("Transparency"))
            missingColumns += "\r- Transparency";
          if (!columns1.Contains("Freeze"))
            missingColumns += "\r- Freeze";
          if (!columns1.Contains("Transparency"))
            missingColumns += "\r- Transparency";
          if (!columns1.Contains("FrozenByDefault"))
            missingColumns += "\r- FrozenByDefault";
          if (!columns1.Contains("Locked"))
            missingColumns += "\r- Locked";
          if (!columns1.Contains("CustomInteger"))
            missingColumns += "\r- CustomInteger";
          if (!columns1.Contains("IndexSource"))
            missingColumns += "\r- IndexSource";
          if (!columns1.Contains("ColumnFilterExpression"))
            missingColumns += "\r- ColumnFilterExpression";
          if (!columns1.Contains("PrintStyle"))
            missingColumns += "\r- PrintStyle";
          if (!columns1.Contains("PlotStyle"))
            missingColumns += "\r- PlotStyle";
          if (!columns1.Contains("MaterialNumber"))
            missingColumns += "\r- MaterialNumber";
          if (!columns1.Contains("ExpandFolder"))
            missingColumns += "\r- ExpandFolder";
          if (!columns1.Contains("Wire"))
            missingColumns += "\r- Wire";
          if (!columns1.Contains("AlignToSegments"))
            missingColumns += "\r- AlignToSegments";
          if (!columns1.Contains("ApplyDefaultStyle"))
            missingColumns += "\r- ApplyDefaultStyle";
          if (!columns1.Contains("Align"))
            missingColumns += "\r- Align";
          if (!columns1.Contains("GenerateCutAndFill"))
            missingColumns += "\r- GenerateCutAndFill";
          if (!columns1.Contains("MergeAll"))
            missingColumns += "\r- MergeAll";
          if (!columns1.Contains("MarkPipe"))
            missingColumns += "\r- MarkPipe";
          if (!columns1.Contains("AddArrow"))
            missingColumns += "\r- AddArrow";
          if (!columns1.Contains("ShowKeyWhenCreateObject"))
            missingColumns += "\r- ShowKeyWhenCreateObject";
          if (!columns1.Contains("DisplayPattern"))
            missingColumns += "\r- DisplayPattern";

          // This check runs before any value is compared for the current row, so a CSV that is
          // missing even one of these columns changes nothing from this row onward.
          if (missingColumns != "")
          {
            // Substring(2) removes the carriage return and dash that open the first entry. Later
            // entries keep their own carriage-return prefix, which places each one on its own
            // line.
            System.Windows.Forms.MessageBox.Show("The following columns are missing in the CSV file.\r\n\r\n" + missingColumns.Substring(2) + "\r\n\r\nTry exporting a new CSV file using the StyleManager ribbon menu.", "Something wrong", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
            return;
          }

          // ToTable copies the matching rows into a new table, so the loop below reads values as
          // they stood when the filter ran. With zero matches this comparison row has no effect.
          // With several matches, such as duplicate names, each matched row is compared and
          // updated.
          System.Data.DataTable table1 = dataView.ToTable();
          // The full-list rows must carry ObjectTypeCode, Handle and every column compared below.
          // That table is not checked here, and the DataRow indexer throws ArgumentException for
          // an unknown column name.
          for (int index2 = 0; index2 < table1.Rows.Count; ++index2)
          {
            // Codes 120, 100 and 101 are tested in separate if blocks, and rows with any other
            // code are matched but left unchanged. Code 120 compares only Layer, Color and
            // Linetype.
            if (table1.Rows[index2]["ObjectTypeCode"].ToString() == "120")
            {
              // Values are compared as text through ToString, so a DBNull and an empty string both
              // read as empty and count as equal. The arguments are the handle, the column name,
              // the new value from the comparison row, and then the old value from the matched
              // row.
              if (table1.Rows[index2]["Layer"].ToString() != table2.Rows[index1]["Layer"].ToString())
                this.ChangeValueAfterEditing(table1.Rows[index2]["Handle"].ToString(), "Layer", table2.Rows[index1]["Layer"].ToString(), table1.Rows[index2]["Layer"].ToString());
              if (table1.Rows[index2]["Color"].ToString() != table2.Rows[index1]["Color"].ToString())
                this.ChangeValueAfterEditing(table1.Rows[index2]["Handle"].ToString(), "Color", table2.Rows[index1]["Color"].ToString(), table1.Rows[index2]["Color"].ToString());
              if (table1.Rows[index2]["Linetype"].ToString() != table2.Rows[index1]["Linetype"].ToString())
                this.ChangeValueAfterEditing(table1.Rows[index2]["Handle"].ToString(), "Linetype", table2.Rows[index1]["Linetype"].ToString(), table1.Rows[index2]["Linetype"].ToString());
            }
            // Code 100 compares the widest column set, including Transparency and IndexSource,
            // which are turned into a quoted text form before comparing.
            if (table1.Rows[index2]["ObjectTypeCode"].ToString() == "100")
            {
              if (table1.Rows[index2]["Layer"].ToString() != table2.Rows[index1]["Layer"].ToString())
                this.ChangeValueAfterEditing(table1.Rows[index2]["Handle"].ToString(), "Layer", table2.Rows[index1]["Layer"].ToString(), table1.Rows[index2]["Layer"].ToString());
              if (table1.Rows[index2]["Color"].ToString() != table2.Rows[index1]["Color"].ToString())
                this.ChangeValueAfterEditing(table1.Rows[index2]["Handle"].ToString(), "Color", table2.Rows[index1]["Color"].ToString(), table1.Rows[index2]["Color"].ToString());
              if (table1.Rows[index2]["Linetype"].ToString() != table2.Rows[index1]["Linetype"].ToString())
                this.ChangeValueAfterEditing(table1.Rows[index2]["Handle"].ToString(), "Linetype", table2.Rows[index1]["Linetype"].ToString(), table1.Rows[index2]["Linetype"].ToString());
              if (table1.Rows[index2]["Lineweight"].ToString() != table2.Rows[index1]["Lineweight"].ToString())
                this.ChangeValueAfterEditing(table1.Rows[index2]["Handle"].ToString(), "Lineweight", table2.Rows[index1]["Lineweight"].ToString(), table1.Rows[index2]["Lineweight"].ToString());
              if (table1.Rows[index2]["Merge"].ToString() != table2.Rows[index1]["Merge"].ToString())
                this.ChangeValueAfterEditing(table1.Rows[index2]["Handle"].ToString(), "Merge", table2.Rows[index1]["Merge"].ToString(), table1.Rows[index2]["Merge"].ToString());
              // A Transparency value that starts with a digit gets a leading single quote, so 50
              // becomes '50 before it is compared and passed on. An empty value, or one that
              // already starts with a quote, is kept as it is. A matched row holding '50 therefore
              // counts as equal to a CSV value of 50.
              string str2 = table2.Rows[index1]["Transparency"].ToString();
              if (str2.Length > 0 && char.IsDigit(str2, 0))
                str2 = "'" + str2;
              if (table1.Rows[index2]["Transparency"].ToString() != str2)
                this.ChangeValueAfterEditing(table1.Rows[index2]["Handle"].ToString(), "Transparency", str2, table1.Rows[index2]["Transparency"].ToString());
              if (table1.Rows[index2]["Freeze"].ToString() != table2.Rows[index1]["Freeze"].ToString())
                this.ChangeValueAfterEditing(table1.Rows[index2]["Handle"].ToString(), "Freeze", table2.Rows[index1]["Freeze"].ToString(), table1.Rows[index2]["Freeze"].ToString());
              if (table1.Rows[index2]["FrozenByDefault"].ToString() != table2.Rows[index1]["FrozenByDefault"].ToString())
                this.ChangeValueAfterEditing(table1.Rows[index2]["Handle"].ToString(), "FrozenByDefault", table2.Rows[index1]["FrozenByDefault"].ToString(), table1.Rows[index2]["FrozenByDefault"].ToString());
              if (table1.Rows[index2]["Locked"].ToString() != table2.Rows[index1]["Locked"].ToString())
                this.ChangeValueAfterEditing(table1.Rows[index2]["Handle"].ToString(), "Locked", table2.Rows[index1]["Locked"].ToString(), table1.Rows[index2]["Locked"].ToString());
              if (table1.Rows[index2]["CustomInteger"].ToString() != table2.Rows[index1]["CustomInteger"].ToString())
                this.ChangeValueAfterEditing(table1.Rows[index2]["Handle"].ToString(), "CustomInteger", table2.Rows[index1]["CustomInteger"].ToString(), table1.Rows[index2]["CustomInteger"].ToString());
              // IndexSource is normalised by removing every single quote and then adding one in
              // front, so 3, '3 and ''3 all become '3. An empty CSV value becomes a lone quote.
              // That never equals an empty stored value, so it always produces a change for that
              // column.
              if (table1.Rows[index2]["IndexSource"].ToString() != "'" + table2.Rows[index1]["IndexSource"].ToString().Replace("'", ""))
                this.ChangeValueAfterEditing(table1.Rows[index2]["Handle"].ToString(), "IndexSource", "'" + table2.Rows[index1]["IndexSource"].ToString().Replace("'", ""), table1.Rows[index2]["IndexSource"].ToString());
              if (table1.Rows[index2]["ColumnFilterExpression"].ToString() != table2.Rows[index1]["ColumnFilterExpression"].ToString())
                this.ChangeValueAfterEditing(table1.Rows[index2]["Handle"].ToString(), "ColumnFilterExpression", table2.Rows[index1]["ColumnFilterExpression"].ToString(), table1.Rows[index2]["ColumnFilterExpression"].ToString());
            }
            // Code 101 compares a different set of columns. AlignToSegments, ApplyDefaultStyle and
            // Align use the same quote normalisation as IndexSource, while the rest are compared
            // as plain text.
            if (table1.Rows[index2]["ObjectTypeCode"].ToString() == "101")
            {
              if (table1.Rows[index2]["Layer"].ToString() != table2.Rows[index1]["Layer"].ToString())
                this.ChangeValueAfterEditing(table1.Rows[index2]["Handle"].ToString(), "Layer", table2.Rows[index1]["Layer"].ToString(), table1.Rows[index2]["Layer"].ToString());
              if (table1.Rows[index2]["Color"].ToString() != table2.Rows[index1]["Color"].ToString())
                this.ChangeValueAfterEditing(table1.Rows[index2]["Handle"].ToString(), "Color", table2.Rows[index1]["Color"].ToString(), table1.Rows[index2]["Color"].ToString());
              if (table1.Rows[index2]["Linetype"].ToString() != table2.Rows[index1]["Linetype"].ToString())
                this.ChangeValueAfterEditing(table1.Rows[index2]["Handle"].ToString(), "Linetype", table2.Rows[index1]["Linetype"].ToString(), table1.Rows[index2]["Linetype"].ToString());
              if (table1.Rows[index2]["PrintStyle"].ToString() != table2.Rows[index1]["PrintStyle"].ToString())
                this.ChangeValueAfterEditing(table1.Rows[index2]["Handle"].ToString(), "PrintStyle", table2.Rows[index1]["PrintStyle"].ToString(), table1.Rows[index2]["PrintStyle"].ToString());
              if (table1.Rows[index2]["PlotStyle"].ToString() != table2.Rows[index1]["PlotStyle"].ToString())
                this.ChangeValueAfterEditing(table1.Rows[index2]["Handle"].ToString(), "PlotStyle", table2.Rows[index1]["PlotStyle"].ToString(), table1.Rows[index2]["PlotStyle"].ToString());
              if (table1.Rows[index2]["MaterialNumber"].ToString() != table2.Rows[index1]["MaterialNumber"].ToString())
                this.ChangeValueAfterEditing(table1.Rows[index2]["Handle"].ToString(), "MaterialNumber", table2.Rows[index1]["MaterialNumber"].ToString(), table1.Rows[index2]["MaterialNumber"].ToString());
              if (table1.Rows[index2]["ExpandFolder"].ToString() != table2.Rows[index1]["ExpandFolder"].ToString())
                this.ChangeValueAfterEditing(table1.Rows[index2]["Handle"].ToString(), "ExpandFolder", table2.Rows[index1]["ExpandFolder"].ToString(), table1.Rows[index2]["ExpandFolder"].ToString());
              if (table1.Rows[index2]["Wire"].ToString() != table2.Rows[index1]["Wire"].ToString())
                this.ChangeValueAfterEditing(table1.Rows[index2]["Handle"].ToString(), "Wire", table2.Rows[index1]["Wire"].ToString(), table1.Rows[index2]["Wire"].ToString());
              // For example, a CSV value of 5 becomes '5. If the matched row already stores '5, no
              // change is sent for this column.
              if (table1.Rows[index2]["AlignToSegments"].ToString() != "'" + table2.Rows[index1]["AlignToSegments"].ToString().Replace("'", ""))
                this.ChangeValueAfterEditing(table1.Rows[index2]["Handle"].ToString(), "AlignToSegments", "'" + table2.Rows[index1]["AlignToSegments"].ToString().Replace("'", ""), table1.Rows[index2]["AlignToSegments"].ToString());
              if (table1.Rows[index2]["ApplyDefaultStyle"].ToString() != "'" + table2.Rows[index1]["ApplyDefaultStyle"].ToString().Replace("'", ""))
                this.ChangeValueAfterEditing(table1.Rows[index2]["Handle"].ToString(), "ApplyDefaultStyle", "'" + table2.Rows[index1]["ApplyDefaultStyle"].ToString().Replace("'", ""), table1.Rows[index2]["ApplyDefaultStyle"].ToString());
              if (table1.Rows[index2]["Align"].ToString() != "'" + table2.Rows[index1]["Align"].ToString().Replace("'", ""))
                this.ChangeValueAfterEditing(table1.Rows[index2]["Handle"].ToString(), "Align", "'" + table2.Rows[index1]["Align"].ToString().Replace("'", ""), table1.Rows[index2]["Align"].ToString());
              // From here on, the remaining columns for code 101 are compared directly as text,
              // with no quote handling.
              if (table1.Rows[index2]["GenerateCutAndFill"].ToString() != table2.Rows[index1]["GenerateCutAndFill"].ToString())
                this.ChangeValueAfterEditing(table1.Rows[index2]["Handle"].ToString(), "GenerateCutAndFill", table2.Rows[index1]["GenerateCutAndFill"].ToString(), table1.Rows[index2]["GenerateCutAndFill"].ToString());
              if (table1.Rows[index2]["MergeAll"].ToString() != table2.Rows[index1]["MergeAll"].ToString())
                this.ChangeValueAfterEditing(table1.Rows[index2]["Handle"].ToString(), "MergeAll", table2.Rows[index1]["MergeAll"].ToString(), table1.Rows[index2]["MergeAll"].ToString());
              if (table1.Rows[index2]["MarkPipe"].ToString() != table2.Rows[index1]["MarkPipe"].ToString())
                this.ChangeValueAfterEditing(table1.Rows[index2]["Handle"].ToString(), "MarkPipe", table2.Rows[index1]["MarkPipe"].ToString(), table1.Rows[index2]["MarkPipe"].ToString());
              if (table1.Rows[index2]["AddArrow"].ToString() != table2.Rows[index1]["AddArrow"].ToString())
                this.ChangeValueAfterEditing(table1.Rows[index2]["Handle"].ToString(), "AddArrow", table2.Rows[index1]["AddArrow"].ToString(), table1.Rows[index2]["AddArrow"].ToString());
              if (table1.Rows[index2]["ShowKeyWhenCreateObject"].ToString() != table2.Rows[index1]["ShowKeyWhenCreateObject"].ToString())
                this.ChangeValueAfterEditing(table1.Rows[index2]["Handle"].ToString(), "ShowKeyWhenCreateObject", table2.Rows[index1]["ShowKeyWhenCreateObject"].ToString(), table1.Rows[index2]["ShowKeyWhenCreateObject"].ToString());
              if (table1.Rows[index2]["DisplayPattern"].ToString() != table2.Rows[index1]["DisplayPattern"].ToString())
                this.ChangeValueAfterEditing(table1.Rows[index2]["Handle"].ToString(), "DisplayPattern", table2.Rows[index1]["DisplayPattern"].ToString(), table1.Rows[index2]["DisplayPattern"].ToString());
            }
          }
        }
        // Reached only after every comparison row has passed the column checks. It receives the
        // full style list once all differences have been handed to ChangeValueAfterEditing.
        this.CopyDataTableRedoUndo(AllStyleListDataTable);
      }
    }
}
