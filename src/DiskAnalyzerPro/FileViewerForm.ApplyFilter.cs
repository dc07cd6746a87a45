/*
 * Filters the file viewer grid when the user applies a filter, and restores the grid when the
 * filters are cleared. The apply handler starts from the full table fileViewerDt and passes a
 * working table through a fixed chain of stages: name, type, folder, size, date, attributes, and
 * finally a top-N cut by size. Each stage replaces the working table with a narrowed copy, so the
 * stages combine as AND and fileViewerDt itself is never changed. A stage that leaves no rows
 * shows a message, swaps in an empty table with the same columns, and stops the chain. The finally
 * block always binds whatever table the chain produced to the grid. The clear handler and the two
 * radio handlers reset the inputs and turn on or off the controls that the apply handler reads.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Resources;
using System.IO;
using System.IO.Compression;
#pragma warning disable 612
using System.Reflection.Emit;
#pragma warning restore 612
using System.Windows.Forms;
using System.Security;
using System.Runtime.CompilerServices;

using System.Linq;

namespace DiskAnalyzerPro
{
    public partial class FileViewerForm
    {

        /// <summary>
        /// Click handler for applying filters. dtF is the working table for the whole chain and
        /// starts out as the full table. A stage either narrows dtF and sets bApplyFilter, or it
        /// ends the method. Every return, and any exception, still reaches the finally block, which
        /// binds dtF to the grid. An early return that happens before any stage has run therefore
        /// shows the full table again.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ApplyFilterClick(Object c, EventArgs e)
        {
            DataTable dtF = fileViewerDt;
            string _fileName = nameFilterTextBox.Text;
            string _fileType = FileTypeTextBox.Text;
            string _fileLocation = FilePathTextBox.Text;

            bool bApplyFilter = false;

            // The tracking call runs on every click, including clicks that end at the no-filters
            // check on the next lines, and it passes the button type's enum name as its label.
            Program.oMainReference.FireEventTrackingPixelInThread("eyvMzXMTJNFCAECIQ8HJSUXXFQACQxT6diBRdobLX9defc3Mdxp7RUKYKYJYVZTIJB0b72Ta2U", cEnums.eUTM_BTN_TYPE.FileViewer_ApplyFilter.ToString(), string.Empty);
            try
            {
                // HasNoFilters decides whether the click has any effect. When it returns true, dtF
                // is still fileViewerDt, so the finally block rebinds the unfiltered table.
                if (HasNoFilters()) return;
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
                #region Apply Filter

                if (_fileName != "")
                {
                    // The name text always ends with the "*" wildcard before it goes into the
                    // expression. A value that already ends with one is left as is, so it is
                    // never doubled.
                    if (!_fileName.EndsWith("*"))
                    {
                        _fileName += "*";
                    }

                    // The value is wrapped as '*value*', so this is a contains match on the name
                    // column rather than a prefix match. For example, typing rep gives LIKE
                    // '*rep*'. Single quotes are doubled so that a name such as O'Neil stays
                    // inside the string literal of the DataTable expression.
                    string sqlExpr = "[" + FileViewerGrid.Columns["col_name_FV"].DataPropertyName + "] LIKE '*" + _fileName.Replace("'", "''") + "'";
                    DataRow[] expressionfoundRowsA = dtF.Select(sqlExpr);

                    if (expressionfoundRowsA.Any())
                    {
                        // CopyToDataTable builds a new table from the matched rows. Later stages
                        // work on this copy, and fileViewerDt is never modified.
                        dtF = expressionfoundRowsA.CopyToDataTable();
                        bApplyFilter = true;
                    }
                    else
                    {
                        // On no match, the grid gets an empty clone that has fileViewerDt's
                        // columns but no rows. The return still goes through finally, which binds
                        // that empty table.
                        dtF = fileViewerDt.Clone();
                        MessageBox.Show(cResourceManager.LoadString(cEnums.eResourceString.IDS_MSG_VIEWER_FILTERS_NO_FILES_FOUND), cGlobalSettings.GetProductNameFromDesc(), MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return;
                    }
                    expressionfoundRowsA = null;
                }

                if (_fileType != "")
                {
                    char[] chars = new char[] { ',', ' ' };
                    // Trailing commas and spaces are trimmed. The picker writes each chosen type
                    // as ";type;", so ";TXT file;;LOG file;" keeps the rows of those two types.
                    string _temp = _fileType.TrimEnd(chars);

                    // Quotes are doubled before the split so each type keeps its escaping inside
                    // the IN list, and empty pieces between ';;' are dropped. With the example
                    // above, the expression becomes [type column] IN ('TXT file','LOG file'),
                    // which is an exact, whole-value match on each type.
                    string sqlExpr2 = "[" + FileViewerGrid.Columns["type_col_FV"].DataPropertyName + "] IN ('" + string.Join("','", _temp.Replace("'", "''").Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries)) + "')";
                    DataRow[] expressionfoundRowsB = dtF.Select(sqlExpr2);


                    if (expressionfoundRowsB.Any())
                    {
                        dtF = expressionfoundRowsB.CopyToDataTable();
                        bApplyFilter = true;
                    }
                    else
                    {
                        dtF = fileViewerDt.Clone();
                        MessageBox.Show(cResourceManager.LoadString(cEnums.eResourceString.IDS_MSG_VIEWER_FILTERS_NO_FILES_FOUND), cGlobalSettings.GetProductNameFromDesc(), MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return;
                    }
                    expressionfoundRowsB = null;
                }

                if (_fileLocation != "")
                {
                    // The folder is checked against the live file system, not against the table's
                    // rows. If the folder does not exist, the error is shown and the method
                    // returns without this stage. dtF keeps whatever the name and type stages
                    // produced, and finally displays it.
                    System.IO.DirectoryInfo dir = new System.IO.DirectoryInfo(_fileLocation);
                    if (!dir.Exists)
                    {
                        MessageBox.Show(cResourceManager.LoadString(cEnums.eResourceString.IDS_MSG_VIEWER_FILTERS_LOCATION_DOESNT_EXIST), cGlobalSettings.GetProductNameFromDesc(), MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;

                    }

                    //Copying just what we want to a new table
                    DataTable dtTest = new DataTable();
                    // Clone copies only the columns. Matching rows are then added by value through
                    // ItemArray, because a DataRow cannot belong to two tables.
                    dtTest = dtF.Clone();
                    for (int i = 0; i < dtF.Rows.Count; i++)
                    {
                        DataRow dr = dtF.Rows[i];
                        // The folder column's text for this row, looked up through the grid
                        // column's DataPropertyName so that the grid and the table stay in sync.
                        string dir_path = dr[FileViewerGrid.Columns["folder_col_FV"].DataPropertyName].ToString();
                        // A prefix test on the stored path string with a separator after the
                        // chosen folder, so its subfolders match too but not a sibling whose name
                        // starts the same. The comparison is case-sensitive.
                        if (dir_path.StartsWith(_fileLocation.TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar))
                        {
                            dtTest.Rows.Add(dr.ItemArray);
                        }
                    }

                    if (dtTest.Rows.Count > 0)
                    {
                        dtF = dtTest;
                        bApplyFilter = true;
                    }
                    else
                    {
                        dtF = fileViewerDt.Clone();
                        dtTest = null;
                        MessageBox.Show(cResourceManager.LoadString(cEnums.eResourceString.IDS_MSG_VIEWER_FILTERS_NO_FILES_FOUND), cGlobalSettings.GetProductNameFromDesc(), MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return;
                    }
                    dtTest = null;
                }

                // Only one size mode takes effect per click. When scopeFolderRadio is checked, the
                // range filter is used. Otherwise, when FilterEnabledRadio is checked, the
                // single-value comparison is used. If neither is checked, no size filter is
                // applied.
                if (scopeFolderRadio.Checked)
                {
                    // The range filter runs only when both bounds have text. If either box is
                    // empty, this stage is skipped entirely and no message is shown.
                    if ((DateFilterText.Text != "") && (DateFilterFromText.Text != ""))
                    {
                        DataTable dtTest = new DataTable();
                        dtTest = dtF.Clone();


                        Double First1 = System.Convert.ToDouble(DateFilterText.Text);
                        Double Last1 = System.Convert.ToDouble(DateFilterFromText.Text);
                        // One unit from DateFilterOperatorCombo applies to both bounds. For
                        // example, 10 and 20 with the unit MB become the strings "10 MB" and "20
                        // MB", and ToBytes turns each of them into an Int64 bound.
                        string sizeType = DateFilterOperatorCombo.SelectedItem.ToString();

                        string firstCheck = First1 + " " + sizeType;

                        Int64 First2 = ToBytes(firstCheck);

                        string lastCheck = Last1 + " " + sizeType;


                        Int64 Last2 = ToBytes(lastCheck);

                        for (int i = 0; i < dtF.Rows.Count; i++)
                        {
                            DataRow dr = dtF.Rows[i];
                            // The row's size is read from its displayed size text and passed
                            // through the same ToBytes conversion, so both sides of the comparison
                            // are in the same scale.
                            string _iconStr = dr[FileViewerGrid.Columns["size_col_FV"].DataPropertyName].ToString();
                            Int64 numOfBytes = ToBytes(_iconStr);

                            // The range is closed, so rows exactly at either bound are kept. If
                            // the first value is larger than the second, no row can pass, and the
                            // no-files path runs.
                            if (numOfBytes >= First2 && numOfBytes <= Last2)
                            {
                                dtTest.Rows.Add(dr.ItemArray);
                            }

                        }
                        if (dtTest.Rows.Count > 0)
                        {
                            dtF = dtTest;
                            bApplyFilter = true;
                        }
                        else
                        {
                            dtF = fileViewerDt.Clone();
                            dtTest = null;
                            MessageBox.Show(cResourceManager.LoadString(cEnums.eResourceString.IDS_MSG_VIEWER_FILTERS_NO_FILES_FOUND), cGlobalSettings.GetProductNameFromDesc(), MessageBoxButtons.OK, MessageBoxIcon.Information);
                            return;
                        }
                        dtTest = null;

                    }
                }
                else if (FilterEnabledRadio.Checked)
                {
                    // The single-value filter needs only FilterValueText. The comparison mode
                    // comes from FilterFieldCombo and the unit from FilterOperatorCombo. If either
                    // combo has no selection, SelectedItem is null, the ToString call throws, and
                    // the catch block reports the error.
                    if ((FilterValueText.Text != ""))
                    {
                        DataTable dtTest = new DataTable();
                        dtTest = dtF.Clone();
                        string compareMode = FilterFieldCombo.SelectedItem.ToString();

                        string number1 = FilterValueText.Text;
                        string number2 = FilterOperatorCombo.SelectedItem.ToString();
                        string number3 = number1 + " " + number2;

                        // The typed value and the unit are joined the same way as in the range
                        // filter. For example, "5" with "KB" becomes "5 KB" before it goes to
                        // ToBytes.
                        Int64 byteSize = ToBytes(number3);
                        // The mode is matched against these exact strings. A mode text that
                        // matches no case leaves dtTest empty, so the no-files path below runs.
                        switch (compareMode)
                        {
                            case "Exact":
                                for (int i = 0; i < dtF.Rows.Count; i++)
                                {
                                    DataRow dr = dtF.Rows[i];


                                    string _iconStr = dr[FileViewerGrid.Columns["size_col_FV"].DataPropertyName].ToString();
                                    Int64 foundbyteSize = ToBytes(_iconStr);

                                    if (foundbyteSize == byteSize)
                                    {
                                        dtTest.Rows.Add(dr.ItemArray);
                                    }

                                }
                                break;
                            // A strict comparison: a row whose size equals byteSize is not kept.
                            // Only "Larger than or Exact" keeps that row.
                            case "Larger than":
                                for (int i = 0; i < dtF.Rows.Count; i++)
                                {
                                    DataRow dr = dtF.Rows[i];
                                    string _iconStr = dr[FileViewerGrid.Columns["size_col_FV"].DataPropertyName].ToString();
                                    Int64 foundbyteSize = ToBytes(_iconStr);

                                    if (foundbyteSize > byteSize)
                                    {
                                        dtTest.Rows.Add(dr.ItemArray);
                                    }
                                }
                                break;
                            // Also a strict comparison. The "or Exact" variant below includes rows
                            // of exactly byteSize.
                            case "Smaller than":
                                for (int i = 0; i < dtF.Rows.Count; i++)
                                {
                                    DataRow dr = dtF.Rows[i];
                                    string _iconStr = dr[FileViewerGrid.Columns["size_col_FV"].DataPropertyName].ToString();
                                    Int64 foundbyteSize = ToBytes(_iconStr);

                                    if (foundbyteSize < byteSize)
                                    {
                                        dtTest.Rows.Add(dr.ItemArray);
                                    }
                                }
                                break;
                            case "Larger than or Exact":
                                for (int i = 0; i < dtF.Rows.Count; i++)
                                {
                                    DataRow dr = dtF.Rows[i];
                                    string _iconStr = dr[FileViewerGrid.Columns["size_col_FV"].DataPropertyName].ToString();
                                    Int64 foundbyteSize = ToBytes(_iconStr);

                                    if (foundbyteSize >= byteSize)
                                    {
                                        dtTest.Rows.Add(dr.ItemArray);
                                    }
                                }
                                break;
                            case "Smaller than or Exact":
                                for (int i = 0; i < dtF.Rows.Count; i++)
                                {
                                    DataRow dr = dtF.Rows[i];
                                    string _iconStr = dr[FileViewerGrid.Columns["size_col_FV"].DataPropertyName].ToString();
                                    Int64 foundbyteSize = ToBytes(_iconStr);

                                    if (foundbyteSize <= byteSize)
                                    {
                                        dtTest.Rows.Add(dr.ItemArray);
                                    }
                                }
                                break;
                        }
                        // This check is shared by all five modes. Whichever mode ran, an empty
                        // result ends the chain here.
                        if (dtTest.Rows.Count > 0)
                        {
                            dtF = dtTest;
                            bApplyFilter = true;
                        }
                        else
                        {
                            dtF = fileViewerDt.Clone();
                            dtTest = null;
                            MessageBox.Show(cResourceManager.LoadString(cEnums.eResourceString.IDS_MSG_VIEWER_FILTERS_NO_FILES_FOUND), cGlobalSettings.GetProductNameFromDesc(), MessageBoxButtons.OK, MessageBoxIcon.Information);
                            return;
                        }
                        dtTest = null;
                    }
                }

                #region DateTime

                // Both picker values are read even when no date radio is checked. They are used
                // only by the branch that matches the checked radio.
                DateTime dt1 = FirstInputControl.Value;
                DateTime dt2 = SecondInputControl.Value;
                // Each date radio picks one column. dateWeekRadio filters the modified column,
                // dateAnyRadio the created column, and dateTodayRadio the accessed column. The
                // three branches are exclusive, so only one date column is filtered per click.
                if (dateWeekRadio.Checked)
                {
                    // The range runs from the first day's midnight up to, but not including, the
                    // midnight after the second day, so the whole end day is included. For
                    // example, picking the 3rd through the 5th gives >= 3rd 00:00 and < 6th 00:00.
                    // The dates are written into the expression as text in the current culture's
                    // format.
                    string sqlExpression = "([" + FileViewerGrid.Columns["modified_col_FV"].DataPropertyName + "] >= '" + dt1.Date + "' and [" + FileViewerGrid.Columns["modified_col_FV"].DataPropertyName + "] < '" + (dt2.Date.AddHours(24)) + "')";
                    var foundRows = dtF.Select(sqlExpression);
                    if (foundRows.Any())
                    {
                        dtF = foundRows.CopyToDataTable();
                        bApplyFilter = true;
                    }
                    else
                    {
                        dtF = fileViewerDt.Clone();
                        MessageBox.Show(cResourceManager.LoadString(cEnums.eResourceString.IDS_MSG_VIEWER_FILTERS_NO_FILES_FOUND), cGlobalSettings.GetProductNameFromDesc(), MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return;
                    }
                    foundRows = null;
                }

                else if (dateAnyRadio.Checked)
                {
                    // The same whole-day range as the modified-date branch, applied to the created
                    // column.
                    string sqlExpression2 = "([" + FileViewerGrid.Columns["created_col_FV"].DataPropertyName + "] >= '" + dt1.Date + "' and [" + FileViewerGrid.Columns["created_col_FV"].DataPropertyName + "] < '" + (dt2.Date.AddHours(24)) + "')";
                    var foundRows2 = dtF.Select(sqlExpression2);
                    if (foundRows2.Any())
                    {
                        dtF = foundRows2.CopyToDataTable();
                        bApplyFilter = true;
                    }
                    else
                    {
                        dtF = fileViewerDt.Clone();
                        MessageBox.Show(cResourceManager.LoadString(cEnums.eResourceString.IDS_MSG_VIEWER_FILTERS_NO_FILES_FOUND), cGlobalSettings.GetProductNameFromDesc(), MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return;
                    }
                    foundRows2 = null;
                }
                else if (dateTodayRadio.Checked)
                {
                    // The same whole-day range again, applied to the accessed column.
                    string sqlExpression2 = "([" + FileViewerGrid.Columns["accessed_col_FV"].DataPropertyName + "] >= '" + dt1.Date + "' and [" + FileViewerGrid.Columns["accessed_col_FV"].DataPropertyName + "] < '" + (dt2.Date.AddHours(24)) + "')";
                    var foundRows2 = dtF.Select(sqlExpression2);
                    if (foundRows2.Any())
                    {
                        dtF = foundRows2.CopyToDataTable();
                        bApplyFilter = true;
                    }
                    else
                    {
                        dtF = fileViewerDt.Clone();
                        MessageBox.Show(cResourceManager.LoadString(cEnums.eResourceString.IDS_MSG_VIEWER_FILTERS_NO_FILES_FOUND), cGlobalSettings.GetProductNameFromDesc(), MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return;
                    }
                    foundRows2 = null;
                }
                #endregion

                #region Attributes

                // The attribute stages test the attribute column's text with Contains, using the
                // FileAttributes enum name. For example, a row whose text is "Archive, Hidden"
                // passes both the Archive test and the Hidden test. Each checked box narrows the
                // result of the box before it, so checked boxes combine as AND.
                if (cbArchive.Checked)
                {
                    DataTable dtArchive = new DataTable();
                    dtArchive = dtF.Clone();
                    for (int i = 0; i < dtF.Rows.Count; i++)
                    {
                        DataRow dr = dtF.Rows[i];
                        string performanceattrib = dr[FileViewerGrid.Columns["attributes_col_FV"].DataPropertyName].ToString();
                        if (performanceattrib.Contains(System.IO.FileAttributes.Archive.ToString()))
                        {
                            dtArchive.Rows.Add(dr.ItemArray);
                        }
                    }
                    if (dtArchive.Rows.Count > 0)
                    {
                        dtF = dtArchive;
                        bApplyFilter = true;
                    }
                    else
                    {
                        // As in the stages above, an empty result swaps in the empty clone and
                        // ends the chain. The finally block then binds that empty table.
                        dtF = fileViewerDt.Clone();
                        dtArchive = null;
                        if (dtF.Rows.Count == 0)
                        {
                            MessageBox.Show(cResourceManager.LoadString(cEnums.eResourceString.IDS_MSG_VIEWER_FILTERS_NO_FILES_FOUND), cGlobalSettings.GetProductNameFromDesc(), MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                        return;
                    }
                    dtArchive = null;
                }
                // When filterDocumentsCheck is checked, the rows are narrowed to those whose
                // attribute text contains the System attribute name.
                if (filterDocumentsCheck.Checked)
                {
                    DataTable dtSystem = new DataTable();
                    dtSystem = dtF.Clone();
                    for (int i = 0; i < dtF.Rows.Count; i++)
                    {
                        DataRow dr = dtF.Rows[i];
                        string performanceattrib = dr[FileViewerGrid.Columns["attributes_col_FV"].DataPropertyName].ToString();
                        if (performanceattrib.Contains(System.IO.FileAttributes.System.ToString()))
                        {
                            dtSystem.Rows.Add(dr.ItemArray);
                        }
                    }
                    if (dtSystem.Rows.Count > 0)
                    {
                        dtF = dtSystem;
                        bApplyFilter = true;
                    }
                    else
                    {
                        dtF = fileViewerDt.Clone();
                        dtSystem = null;
                        if (dtF.Rows.Count == 0)
                        {
                            MessageBox.Show(cResourceManager.LoadString(cEnums.eResourceString.IDS_MSG_VIEWER_FILTERS_NO_FILES_FOUND), cGlobalSettings.GetProductNameFromDesc(), MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                        return;
                    }
                    dtSystem = null;
                }


                // When dateCheckBox is checked, the rows are narrowed to those whose attribute
                // text contains ReadOnly.
                if (dateCheckBox.Checked)
                {
                    DataTable dtReadOnly = new DataTable();
                    dtReadOnly = dtF.Clone();
                    for (int i = 0; i < dtF.Rows.Count; i++)
                    {
                        DataRow dr = dtF.Rows[i];
                        string performanceattrib = dr[FileViewerGrid.Columns["attributes_col_FV"].DataPropertyName].ToString();
                        if (performanceattrib.Contains(System.IO.FileAttributes.ReadOnly.ToString()))
                        {
                            dtReadOnly.Rows.Add(dr.ItemArray);
                        }
                    }
                    if (dtReadOnly.Rows.Count > 0)
                    {
                        dtF = dtReadOnly;
                        bApplyFilter = true;
                    }
                    else
                    {
                        dtF = fileViewerDt.Clone();
                        dtReadOnly = null;
                        if (dtF.Rows.Count == 0)
                        {
                            MessageBox.Show(cResourceManager.LoadString(cEnums.eResourceString.IDS_MSG_VIEWER_FILTERS_NO_FILES_FOUND), cGlobalSettings.GetProductNameFromDesc(), MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                        return;
                    }
                    dtReadOnly = null;
                }


                // When attributesCheckBox is checked, the rows are narrowed to those whose
                // attribute text contains Hidden.
                if (attributesCheckBox.Checked)
                {
                    DataTable dtHidden = new DataTable();
                    dtHidden = dtF.Clone();
                    for (int i = 0; i < dtF.Rows.Count; i++)
                    {
                        DataRow dr = dtF.Rows[i];
                        string performanceattrib = dr[FileViewerGrid.Columns["attributes_col_FV"].DataPropertyName].ToString();
                        if (performanceattrib.Contains(System.IO.FileAttributes.Hidden.ToString()))
                        {
                            dtHidden.Rows.Add(dr.ItemArray);
                        }
                    }
                    if (dtHidden.Rows.Count > 0)
                    {
                        dtF = dtHidden;
                        bApplyFilter = true;
                    }
                    else
                    {
                        dtF = fileViewerDt.Clone();
                        dtHidden = null;
                        if (dtF.Rows.Count == 0)
                        {
                            MessageBox.Show(cResourceManager.LoadString(cEnums.eResourceString.IDS_MSG_VIEWER_FILTERS_NO_FILES_FOUND), cGlobalSettings.GetProductNameFromDesc(), MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                        return;
                    }
                    dtHidden = null;
                }

                // When filterImagesCheck is checked, the rows are narrowed to those whose
                // attribute text contains Offline.
                if (filterImagesCheck.Checked)
                {
                    DataTable dtOffline = new DataTable();
                    dtOffline = dtF.Clone();
                    for (int i = 0; i < dtF.Rows.Count; i++)
                    {
                        DataRow dr = dtF.Rows[i];
                        string performanceattrib = dr[FileViewerGrid.Columns["attributes_col_FV"].DataPropertyName].ToString();
                        if (performanceattrib.Contains(System.IO.FileAttributes.Offline.ToString()))
                        {
                            dtOffline.Rows.Add(dr.ItemArray);
                        }
                    }
                    if (dtOffline.Rows.Count > 0)
                    {
                        dtF = dtOffline;
                        bApplyFilter = true;
                    }
                    else
                    {
                        dtF = fileViewerDt.Clone();
                        dtOffline = null;
                        if (dtF.Rows.Count == 0)
                        {
                            MessageBox.Show(cResourceManager.LoadString(cEnums.eResourceString.IDS_MSG_VIEWER_FILTERS_NO_FILES_FOUND), cGlobalSettings.GetProductNameFromDesc(), MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                        return;
                    }
                    dtOffline = null;
                }


                // When filterExecutablesCheck is checked, the rows are narrowed to those whose
                // attribute text contains Temporary.
                if (filterExecutablesCheck.Checked)
                {
                    DataTable dtTemporary = new DataTable();
                    dtTemporary = dtF.Clone();
                    for (int i = 0; i < dtF.Rows.Count; i++)
                    {
                        DataRow dr = dtF.Rows[i];
                        string performanceattrib = dr[FileViewerGrid.Columns["attributes_col_FV"].DataPropertyName].ToString();
                        if (performanceattrib.Contains(System.IO.FileAttributes.Temporary.ToString()))
                        {
                            dtTemporary.Rows.Add(dr.ItemArray);
                        }
                    }
                    if (dtTemporary.Rows.Count > 0)
                    {
                        dtF = dtTemporary;
                        bApplyFilter = true;
                    }
                    else
                    {
                        dtF = fileViewerDt.Clone();
                        dtTemporary = null;
                        if (dtF.Rows.Count == 0)
                        {
                            MessageBox.Show(cResourceManager.LoadString(cEnums.eResourceString.IDS_MSG_VIEWER_FILTERS_NO_FILES_FOUND), cGlobalSettings.GetProductNameFromDesc(), MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                        return;
                    }
                    dtTemporary = null;
                }


                // When archiveCheckBox is checked, the rows are narrowed to those whose attribute
                // text contains Compressed.
                if (archiveCheckBox.Checked)
                {
                    DataTable dtCompressed = new DataTable();
                    dtCompressed = dtF.Clone();
                    for (int i = 0; i < dtF.Rows.Count; i++)
                    {
                        DataRow dr = dtF.Rows[i];
                        string performanceattrib = dr[FileViewerGrid.Columns["attributes_col_FV"].DataPropertyName].ToString();
                        if (performanceattrib.Contains(System.IO.FileAttributes.Compressed.ToString()))
                        {
                            dtCompressed.Rows.Add(dr.ItemArray);
                        }
                    }
                    if (dtCompressed.Rows.Count > 0)
                    {
                        dtF = dtCompressed;
                        bApplyFilter = true;
                    }
                    else
                    {
                        dtF = fileViewerDt.Clone();
                        dtCompressed = null;
                        if (dtF.Rows.Count == 0)
                        {
                            MessageBox.Show(cResourceManager.LoadString(cEnums.eResourceString.IDS_MSG_VIEWER_FILTERS_NO_FILES_FOUND), cGlobalSettings.GetProductNameFromDesc(), MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                        return;
                    }
                    dtCompressed = null;
                }
                #endregion

                // fileTypeComboBox holds the top-N count. An empty value skips this stage. Text
                // that is not a whole number makes Convert.ToInt32 throw, and the catch block
                // reports the error.
                string rows = Convert.ToString(fileTypeComboBox.Text);
                if ((dtF != null) && (rows != ""))
                {
                    //To find top X rows, you need to sort by the byte size and them take X rows
                    string sortExpression = "[" + FileViewerGrid.Columns[cConstants.FileLogicalSizeColumnName].DataPropertyName + "] DESC";
                    // A null filter selects every row. The sort is on the logical size column,
                    // largest first, so Take keeps the N biggest files. For example, with N = 3
                    // and five rows sized 9, 7, 5, 4 and 1, the rows 9, 7 and 5 are kept. If N is
                    // larger than the row count, all rows are kept.
                    var filtFoundRows = dtF.Select(null, sortExpression);
                    if (filtFoundRows.Any())
                    {
                        dtF = filtFoundRows.Take(Convert.ToInt32(rows)).CopyToDataTable();
                        bApplyFilter = true;
                    }
                    filtFoundRows = null;
                }

                // The flag is still false when no stage actually ran, for example when every
                // non-empty input was skipped by its own condition. In that case the grid shows an
                // empty table and the no-files message.
                if (!bApplyFilter)
                {
                    dtF = fileViewerDt.Clone();
                    MessageBox.Show(cResourceManager.LoadString(cEnums.eResourceString.IDS_MSG_VIEWER_FILTERS_NO_FILES_FOUND), cGlobalSettings.GetProductNameFromDesc(), MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            catch (Exception btn_filter)
            {
                // Any exception from the stages is logged and shown. dtF then holds the result of
                // the last stage that finished, and finally displays it.
                cGlobalSettings.oLogger.WriteLogException("Error processing ApplyFilter: ", btn_filter, false);
                MessageBox.Show(btn_filter.Message, cGlobalSettings.GetProductNameFromDesc(), MessageBoxButtons.OK, MessageBoxIcon.Stop);

            }
            finally
            {
                // The headers are hidden while the data source is swapped and shown again
                // afterwards. updateFooterText runs after the rebind, so it sees the new table.
                FileViewerGrid.ColumnHeadersVisible = false;
                FileViewerGrid.DataSource = dtF;
                FileViewerGrid.ColumnHeadersVisible = true;
                updateFooterText();
                openFolderButton.Enabled = true;

                // The wait cursor set before the stages is reset here, so it is cleared on every
                // exit path, including early returns and exceptions.
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
                _fileType = null;
                dtF = null;
                _fileName = null;
                _fileLocation = null;
            }
            #endregion

        }
        /// <summary>
        /// Click handler that restores the unfiltered view. It rebinds the grid to the full table
        /// and resets every input that the apply handler reads, so the next apply starts from a
        /// blank state.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void btnClearFilter_Click(Object c, EventArgs e)
        {
            try
            {
                // Clears the stored type selection along with the visible text box, so the two
                // stay consistent.
                FilteredFileTypes = null;
                FileViewerGrid.ColumnHeadersVisible = false;
                FileViewerGrid.DataSource = fileViewerDt;
                FileViewerGrid.ColumnHeadersVisible = true;
                updateFooterText();

                nameFilterTextBox.Clear();
                FileTypeTextBox.Clear();
                FilePathTextBox.Clear();
                DateFilterText.Clear();
                DateFilterFromText.Clear();
                FilterValueText.Clear();
                // The "all" options are selected for the three radio groups. The text of the top-N
                // combo and of both date pickers is reset.
                rbAll.Checked = true;
                anyTypeRadioButton.Checked = true;
                rbAttributesAll.Checked = true;
                fileTypeComboBox.ResetText();
                FirstInputControl.ResetText();
                SecondInputControl.ResetText();
                // The type picker dialog may never have been opened. When it exists, every item in
                // its list is unchecked so that a later open shows no types as chosen.
                if (fileTypeDialog != null)
                {
                    for (int i = 0; i < fileTypeDialog.fileTypeCheckedListBox.Items.Count; i++)
                    {
                        fileTypeDialog.fileTypeCheckedListBox.SetItemChecked(i, false);
                    }
                }
            }
            catch (Exception btn_clear)
            {
                // A failure here is only logged, with no message box. The grid may then already be
                // rebound while some inputs still hold their old values.
                cGlobalSettings.oLogger.WriteLogException("Error processing ClearFilter: ", btn_clear, false);
            }
        }
        #region EventAndNavHandlers

        /// <summary>
        /// Radio handler for the date mode. It enables both date pickers unless anyTypeRadioButton
        /// is checked, and in every case it resets their text, so any change of mode clears the
        /// previously picked dates.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void DateModeCheckedChanged(Object c, EventArgs e)
        {
            try
            {
                if (anyTypeRadioButton.Checked)
                {
                    FirstInputControl.Enabled = false;
                    SecondInputControl.Enabled = false;
                }
                else
                {
                    FirstInputControl.Enabled = true;
                    SecondInputControl.Enabled = true;
                }
                FirstInputControl.ResetText();
                SecondInputControl.ResetText();
            }
            catch (Exception getError2)
            {
                cGlobalSettings.oLogger.WriteLogException("Error processing FileViewerForm rbFileSizeAll_CheckedChanged: ", getError2, false);
            }
        }
        /// <summary>
        /// Radio handler for the size mode. When scopeFolderRadio is checked, it enables the two
        /// range boxes and their unit combo and disables the single-value field, value and unit
        /// controls. Nothing is changed when that radio is not checked.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SizeModeCheckedChanged(Object c, EventArgs e)
        {
            try
            {
                if (scopeFolderRadio.Checked)
                {
                    DateFilterText.Enabled = true;
                    DateFilterFromText.Enabled = true;
                    DateFilterOperatorCombo.Enabled = true;
                    FilterFieldCombo.Enabled = false;
                    FilterValueText.Enabled = false;
                    FilterOperatorCombo.Enabled = false;
                }

            }
            catch (Exception getError2)
            {
                cGlobalSettings.oLogger.WriteLogException("Error processing FileViewerForm cbFilterFileSize_CheckedChanged: ", getError2, false);
            }
        }

        #endregion

    }
}
