namespace DiskAnalyzerPro {
    using System;
    
    
    public partial class DAPForm : System.Windows.Forms.Form {
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void populateOverviewLowerDT(string path) {
            try {
                bool found = false;
                OverviewFilesGrid.ColumnHeadersVisible = false;
                if (!Program.customSearch) {
                    System.Data.DataTable table;
                    long rawSize;
                    foreach (OverviewTabInfoLower info in Program.OverviewLowerDtList) {
                        if ((info.path == path)) {
                            if ((DAPLibrary.DiskDriveDetails.DiskRptDisplayUnit != null)) {
                                table = info.gridviewTable;
                                foreach (System.Data.DataRow row in table.Rows) {
                                    rawSize = System.Convert.ToInt64(row["FileSize"].ToString());
                                    row["JalraNo_DriveDetails_Size"] = diskDriveDetails.convertFileSizeToDesiredUnit(rawSize, DAPLibrary.DiskDriveDetails.DiskRptDisplayUnit);
                                }
                                OverviewFilesGrid.DataSource = table;
                                table = null;
                            }
                            else {
                                OverviewFilesGrid.DataSource = info.gridviewTable;
                            }
                            found = true;
                            break;
                        }
                    }
                }
                if ((found == false)) {
                    System.Data.DataTable newTable = GetOverviewFiles(path);
                    OverviewFilesGrid.DataSource = newTable;
                    if ((Program.customSearch == false)) {
                        OverviewTabInfoLower newInfo = new OverviewTabInfoLower();
                        newInfo.path = path;
                        newInfo.gridviewTable = newTable;
                        Program.OverviewLowerDtList.Add(newInfo);
                        newInfo = null;
                    }
                }
                OverviewFilesGrid.ColumnHeadersVisible = true;
            }
            catch (System.Exception ex) {
                DiskAnalyzerPro.cGlobalSettings.oLogger.WriteLogException("ONSATISFACTORY PROCESSING ISSUE(02234)", ex, false);
            }
        }
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void populateFileExpDT(string path) {
            try {
                FileExplorerGrid.ColumnHeadersVisible = false;
                fileExplorerRadio.Checked = true;
                System.Windows.Forms.TreeNode selectedNode = treeView1.SelectedNode;
                FolderInfo folder = ((FolderInfo)(selectedNode.Tag));
                FileExplorerDT = diskDriveDetails.PopulateFileExplorerTab(folder);
                FileExplorerGrid.DataSource = FileExplorerDT;
                if ((Activation.RegistrySettings.GetFEVisibleColumns() != null)) {
                    string visibleColumns = Activation.RegistrySettings.GetFEVisibleColumns();
                    string[] flags;
                    int index;
                    char[] separators = new char[] {
                            ' '};
                    flags = visibleColumns.Split(separators, System.StringSplitOptions.RemoveEmptyEntries);
                    for (index = 0; (index < System.Linq.Enumerable.Count(flags)); index = (index + 1)) {
                        if ((System.Convert.ToInt32(flags[index]) == 1)) {
                            FileExplorerGrid.Columns[index].Visible = true;
                        }
                        else {
                            FileExplorerGrid.Columns[index].Visible = false;
                        }
                    }
                    flags = null;
                }
                FileExplorerGrid.ColumnHeadersVisible = true;
                selectedNode = null;
                folder = null;
            }
            catch (System.Exception ex) {
                DiskAnalyzerPro.cGlobalSettings.oLogger.WriteLogException("ONSATISFACTORY PROCESSING ISSUE(02244)", ex, false);
            }
        }
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void populateFileTypesDT(string path, long parentSize) {
            try {
                bool found = false;
                fileTypesGrid.ColumnHeadersVisible = false;
                if ((Program.customSearch == false)) {
                    System.Data.DataTable table;
                    long rawSize;
                    long rawAllocated;
                    foreach (FileTypesInfo info in Program.FileTypesDtList) {
                        if ((info.path == path)) {
                            if ((DAPLibrary.DiskDriveDetails.DiskRptDisplayUnit != null)) {
                                table = info.gridviewTable;
                                foreach (System.Data.DataRow row in table.Rows) {
                                    rawSize = System.Convert.ToInt64(row["SIZE_BYTES"].ToString());
                                    row["FileSize"] = diskDriveDetails.convertFileSizeToDesiredUnit(rawSize, DAPLibrary.DiskDriveDetails.DiskRptDisplayUnit);
                                    rawAllocated = System.Convert.ToInt64(row["RawAllocated"].ToString());
                                    row["Allocated"] = diskDriveDetails.convertFileSizeToDesiredUnit(rawAllocated, DAPLibrary.DiskDriveDetails.DiskRptDisplayUnit);
                                }
                                fileTypesGrid.DataSource = table;
                                table = null;
                            }
                            else {
                                fileTypesGrid.DataSource = info.gridviewTable;
                            }
                            found = true;
                            break;
                        }
                    }
                }
                if ((found == false)) {
                    System.Data.DataTable newTable = diskDriveDetails.PopulateFileTypesTab(path, parentSize);
                    fileTypesGrid.DataSource = newTable;
                    if ((Program.customSearch == false)) {
                        FileTypesInfo newInfo = new FileTypesInfo();
                        newInfo.path = path;
                        newInfo.gridviewTable = newTable;
                        Program.FileTypesDtList.Add(newInfo);
                        newInfo = null;
                    }
                }
                foreach (System.Windows.Forms.DataGridViewColumn column in fileTypesGrid.Columns) {
                    column.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
                }
                fileTypesGrid.ColumnHeadersVisible = true;
            }
            catch (System.Exception ex) {
                DiskAnalyzerPro.cGlobalSettings.oLogger.WriteLogException("ONSATISFACTORY PROCESSING ISSUE(02254)", ex, false);
            }
        }
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void populateFileAttributesDT(string path) {
            try {
                bool found = false;
                attributesGrid.ColumnHeadersVisible = false;
                if ((Program.customSearch == false)) {
                    System.Data.DataTable table;
                    long rawSize;
                    long rawAllocated;
                    foreach (FileAttributesInfo info in Program.FileAttributesDtList) {
                        if ((info.path == path)) {
                            if ((DAPLibrary.DiskDriveDetails.DiskRptDisplayUnit != null)) {
                                table = info.gridviewTable;
                                foreach (System.Data.DataRow row in table.Rows) {
                                    rawSize = System.Convert.ToInt64(row["SIZE_BYTES"].ToString());
                                    row["FileSize"] = diskDriveDetails.convertFileSizeToDesiredUnit(rawSize, DAPLibrary.DiskDriveDetails.DiskRptDisplayUnit);
                                    rawAllocated = System.Convert.ToInt64(row["RawAllocated"].ToString());
                                    row["Allocated"] = diskDriveDetails.convertFileSizeToDesiredUnit(rawAllocated, DAPLibrary.DiskDriveDetails.DiskRptDisplayUnit);
                                }
                                attributesGrid.DataSource = table;
                                table = null;
                            }
                            else {
                                attributesGrid.DataSource = info.gridviewTable;
                            }
                            found = true;
                            break;
                        }
                    }
                }
                if ((found == false)) {
                    System.Data.DataTable newTable = diskDriveDetails.PopulateAttributesTab(path);
                    attributesGrid.DataSource = newTable;
                    if ((Program.customSearch == false)) {
                        FileAttributesInfo newInfo = new FileAttributesInfo();
                        newInfo.path = path;
                        newInfo.gridviewTable = newTable;
                        Program.FileAttributesDtList.Add(newInfo);
                        newInfo = null;
                    }
                }
                foreach (System.Windows.Forms.DataGridViewColumn column in attributesGrid.Columns) {
                    column.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
                }
                attributesGrid.ColumnHeadersVisible = true;
            }
            catch (System.Exception ex) {
                DiskAnalyzerPro.cGlobalSettings.oLogger.WriteLogException("ONSATISFACTORY PROCESSING ISSUE(02260)", ex, false);
            }
        }
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void populateFileSizeDT(string path, long parentSize) {
            try {
                bool found = false;
                FileSizeGrid.ColumnHeadersVisible = false;
                if ((Program.customSearch == false)) {
                    System.Data.DataTable table;
                    long rawSize;
                    long rawAllocated;
                    foreach (FileSizeInfo info in Program.FileSizeDtList) {
                        if ((info.path == path)) {
                            if ((DAPLibrary.DiskDriveDetails.DiskRptDisplayUnit != null)) {
                                table = info.gridviewTable;
                                foreach (System.Data.DataRow row in table.Rows) {
                                    rawSize = System.Convert.ToInt64(row["SIZE_BYTES"].ToString());
                                    row["FileSize"] = diskDriveDetails.convertFileSizeToDesiredUnit(rawSize, DAPLibrary.DiskDriveDetails.DiskRptDisplayUnit);
                                    rawAllocated = System.Convert.ToInt64(row["RawAllocated"].ToString());
                                    row["Allocated"] = diskDriveDetails.convertFileSizeToDesiredUnit(rawAllocated, DAPLibrary.DiskDriveDetails.DiskRptDisplayUnit);
                                }
                                FileSizeGrid.DataSource = table;
                                table = null;
                            }
                            else {
                                FileSizeGrid.DataSource = info.gridviewTable;
                            }
                            found = true;
                            break;
                        }
                    }
                }
                if ((found == false)) {
                    System.Data.DataTable newTable = diskDriveDetails.PopulateFileSizeTab(path, parentSize);
                    FileSizeGrid.DataSource = newTable;
                    if ((Program.customSearch == false)) {
                        FileSizeInfo newInfo = new FileSizeInfo();
                        newInfo.path = path;
                        newInfo.gridviewTable = newTable;
                        Program.FileSizeDtList.Add(newInfo);
                        newInfo = null;
                    }
                }
                foreach (System.Windows.Forms.DataGridViewColumn column in FileSizeGrid.Columns) {
                    column.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
                }
                FileSizeGrid.ColumnHeadersVisible = true;
            }
            catch (System.Exception ex) {
                DiskAnalyzerPro.cGlobalSettings.oLogger.WriteLogException("ONSATISFACTORY PROCESSING ISSUE(02286)", ex, false);
            }
        }
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void populateFileDateDT(string path) {
            try {
                bool found = false;
                string dateProperty;
                if (createdDateRadio.Checked) {
                    dateProperty = "System.DateCreated";
                }
                else {
                    if (dateDescendingRadio.Checked) {
                        dateProperty = "lastModifiedDate";
                    }
                    else {
                        dateProperty = "LastAccessed";
                    }
                }
                FileDateGrid.ColumnHeadersVisible = false;
                if ((Program.customSearch == false)) {
                    System.Data.DataTable table;
                    long rawSize;
                    long rawAllocated;
                    foreach (FileDateInfo info in Program.FileDateDtList) {
                        if (((info.path == path) 
                                    && (info.property == dateProperty))) {
                            if ((DAPLibrary.DiskDriveDetails.DiskRptDisplayUnit != null)) {
                                table = info.gridviewTable;
                                foreach (System.Data.DataRow row in table.Rows) {
                                    rawSize = System.Convert.ToInt64(row[StringTable.StringLookup.GetString(40306)].ToString());
                                    row[StringTable.StringLookup.GetString(11798)] = diskDriveDetails.convertFileSizeToDesiredUnit(rawSize, DAPLibrary.DiskDriveDetails.DiskRptDisplayUnit);
                                    rawAllocated = System.Convert.ToInt64(row[StringTable.StringLookup.GetString(40332)].ToString());
                                    row[StringTable.StringLookup.GetString(52812)] = diskDriveDetails.convertFileSizeToDesiredUnit(rawAllocated, DAPLibrary.DiskDriveDetails.DiskRptDisplayUnit);
                                }
                                FileDateGrid.DataSource = table;
                                FileDateGrid.Columns["PercentComparison"].Visible = false;
                                table = null;
                            }
                            else {
                                FileDateGrid.DataSource = info.gridviewTable;
                            }
                            found = true;
                            break;
                        }
                    }
                }
                if ((found == false)) {
                    System.Data.DataTable newTable = diskDriveDetails.PopulateFileDateTab(path, dateProperty);
                    FileDateGrid.DataSource = newTable;
                    FileDateGrid.Columns["PercentComparison"].Visible = false;
                    if ((Program.customSearch == false)) {
                        FileDateInfo newInfo = new FileDateInfo();
                        newInfo.path = path;
                        newInfo.property = dateProperty;
                        newInfo.gridviewTable = newTable;
                        Program.FileDateDtList.Add(newInfo);
                        newInfo = null;
                    }
                }
                foreach (System.Windows.Forms.DataGridViewColumn column in FileDateGrid.Columns) {
                    column.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
                }
                FileDateGrid.ColumnHeadersVisible = true;
            }
            catch (System.Exception ex) {
                DiskAnalyzerPro.cGlobalSettings.oLogger.WriteLogException("ONSATISFACTORY PROCESSING ISSUE(02316)", ex, false);
            }
        }
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void populateFileTimeDT(string path) {
            try {
                bool found = false;
                string dateProperty;
                if (fileTimeAllRadio.Checked) {
                    dateProperty = "creationDate";
                }
                else {
                    if (fileTimeAfterRadio.Checked) {
                        dateProperty = "lastModifiedDate";
                    }
                    else {
                        dateProperty = "LastAccessed";
                    }
                }
                FileTimeGrid.ColumnHeadersVisible = false;
                if ((Program.customSearch == false)) {
                    System.Data.DataTable table;
                    long rawSize;
                    long rawAllocated;
                    foreach (FileTimeInfo info in Program.FileTimeDtList) {
                        if (((info.path == path) 
                                    && (info.property == dateProperty))) {
                            if ((DAPLibrary.DiskDriveDetails.DiskRptDisplayUnit != null)) {
                                table = info.gridviewTable;
                                foreach (System.Data.DataRow row in table.Rows) {
                                    rawSize = System.Convert.ToInt64(row["Size_2"].ToString());
                                    row["Size"] = diskDriveDetails.convertFileSizeToDesiredUnit(rawSize, DAPLibrary.DiskDriveDetails.DiskRptDisplayUnit);
                                    rawAllocated = System.Convert.ToInt64(row["SizeOnDisk_2"].ToString());
                                    row["SizeOnDisk"] = diskDriveDetails.convertFileSizeToDesiredUnit(rawAllocated, DAPLibrary.DiskDriveDetails.DiskRptDisplayUnit);
                                }
                                FileTimeGrid.DataSource = table;
                                table = null;
                            }
                            else {
                                FileTimeGrid.DataSource = info.gridviewTable;
                            }
                            found = true;
                            break;
                        }
                    }
                }
                if ((found == false)) {
                    System.Data.DataTable newTable = diskDriveDetails.PopulateFileTimeTab(path, dateProperty);
                    FileTimeGrid.DataSource = newTable;
                    if ((Program.customSearch == false)) {
                        FileTimeInfo newInfo = new FileTimeInfo();
                        newInfo.path = path;
                        newInfo.property = dateProperty;
                        newInfo.gridviewTable = newTable;
                        Program.FileTimeDtList.Add(newInfo);
                        newInfo = null;
                    }
                }
                foreach (System.Windows.Forms.DataGridViewColumn column in FileTimeGrid.Columns) {
                    column.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
                }
                FileTimeGrid.ColumnHeadersVisible = true;
            }
            catch (System.Exception ex) {
                DiskAnalyzerPro.cGlobalSettings.oLogger.WriteLogException("ONSATISFACTORY PROCESSING ISSUE(02346)", ex, false);
            }
        }
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void populateFileOwnershipDT(string path, long parentSize) {
            try {
                bool found = false;
                FileOwnershipGrid.ColumnHeadersVisible = false;
                if ((Program.customSearch == false)) {
                    System.Data.DataTable table;
                    long rawSize;
                    long rawAllocated;
                    foreach (FileOwnershipInfo info in Program.FileOnwershipDtList) {
                        if ((info.path == path)) {
                            if ((DAPLibrary.DiskDriveDetails.DiskRptDisplayUnit != null)) {
                                table = info.gridviewTable;
                                foreach (System.Data.DataRow row in table.Rows) {
                                    rawSize = System.Convert.ToInt64(row["Size_2"].ToString());
                                    row["SizeOnDisk"] = diskDriveDetails.convertFileSizeToDesiredUnit(rawSize, DAPLibrary.DiskDriveDetails.DiskRptDisplayUnit);
                                    rawAllocated = System.Convert.ToInt64(row["SizeOnDisk_2"].ToString());
                                    row["Size"] = diskDriveDetails.convertFileSizeToDesiredUnit(rawAllocated, DAPLibrary.DiskDriveDetails.DiskRptDisplayUnit);
                                }
                                FileOwnershipGrid.DataSource = table;
                                table = null;
                            }
                            else {
                                FileOwnershipGrid.DataSource = info.gridviewTable;
                            }
                            found = true;
                            break;
                        }
                    }
                }
                if ((found == false)) {
                    WaitScreen waitScreen = new WaitScreen();
                    try {
                        waitScreen.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
                        waitScreen.ShowInTaskbar = false;
                        waitScreen.Show(this);
                        waitScreen.Update();
                        System.Data.DataTable newTable = diskDriveDetails.PopulateFileOwnershipTab(((FolderInfo)(treeView1.SelectedNode.Tag)), parentSize);
                        FileOwnershipGrid.DataSource = newTable;
                        if ((Program.customSearch == false)) {
                            FileOwnershipInfo newInfo = new FileOwnershipInfo();
                            newInfo.path = path;
                            newInfo.gridviewTable = newTable;
                            Program.FileOnwershipDtList.Add(newInfo);
                            newInfo = null;
                        }
                    }
                    finally {
                        waitScreen.Close();
                        waitScreen = null;
                    }
                }
                foreach (System.Windows.Forms.DataGridViewColumn column in FileOwnershipGrid.Columns) {
                    column.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
                }
                FileOwnershipGrid.ColumnHeadersVisible = true;
            }
            catch (System.Exception ex) {
                DiskAnalyzerPro.cGlobalSettings.oLogger.WriteLogException("ONSATISFACTORY PROCESSING ISSUE(02376)", ex, false);
            }
        }
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void populateCustomSummaryDT(string path) {
            try {
                bool found = false;
                CustomTypesSummaryGrid.ColumnHeadersVisible = false;
                if ((Program.customSearch == false)) {
                    System.Data.DataTable table;
                    long rawSize;
                    long rawAllocated;
                    foreach (CustomTypesSummaryInfo info in Program.FileCustomSummaryDtList) {
                        if ((info.path == path)) {
                            if ((DAPLibrary.DiskDriveDetails.DiskRptDisplayUnit != null)) {
                                table = info.gridviewTable;
                                foreach (System.Data.DataRow row in table.Rows) {
                                    rawSize = System.Convert.ToInt64(row["FileSizeRaw"].ToString());
                                    row["FileSize"] = diskDriveDetails.convertFileSizeToDesiredUnit(rawSize, DAPLibrary.DiskDriveDetails.DiskRptDisplayUnit);
                                    rawAllocated = System.Convert.ToInt64(row["FileSizeOnDiskRaw"].ToString());
                                    row["FileSizeOnDisk"] = diskDriveDetails.convertFileSizeToDesiredUnit(rawAllocated, DAPLibrary.DiskDriveDetails.DiskRptDisplayUnit);
                                }
                                CustomTypesSummaryGrid.DataSource = table;
                                CustomTypesSummaryGrid.Columns["RawCustomSummaryType"].Visible = false;
                                table = null;
                            }
                            else {
                                CustomTypesSummaryGrid.DataSource = info.gridviewTable;
                            }
                            found = true;
                            break;
                        }
                    }
                }
                if ((found == false)) {
                    System.Data.DataTable newTable = diskDriveDetails.PopulateCustomTypesSummaryTab(path);
                    CustomTypesSummaryGrid.DataSource = newTable;
                    CustomTypesSummaryGrid.Columns["RawCustomSummaryType"].Visible = false;
                    if ((Program.customSearch == false)) {
                        CustomTypesSummaryInfo newInfo = new CustomTypesSummaryInfo();
                        newInfo.path = path;
                        newInfo.gridviewTable = newTable;
                        Program.FileCustomSummaryDtList.Add(newInfo);
                        newInfo = null;
                    }
                }
                foreach (System.Windows.Forms.DataGridViewColumn column in CustomTypesSummaryGrid.Columns) {
                    column.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
                }
                CustomTypesSummaryGrid.ColumnHeadersVisible = true;
            }
            catch (System.Exception ex) {
                DiskAnalyzerPro.cGlobalSettings.oLogger.WriteLogException("ONSATISFACTORY PROCESSING ISSUE(02234)", ex, false);
            }
        }
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void populateFoldersSubFoldersDT(FolderInfo fInfo) {
            try {
                bool found = false;
                FoldersSubFoldersGrid.ColumnHeadersVisible = false;
                if ((Program.customSearch == false)) {
                    System.Data.DataTable table;
                    long rawSize;
                    long rawAllocated;
                    foreach (FoldersSubFoldersInfo info in Program.FoldersSubFoldersDtList) {
                        if ((info.path == fInfo.name)) {
                            if ((DAPLibrary.DiskDriveDetails.DiskRptDisplayUnit != null)) {
                                table = info.gridviewTable;
                                foreach (System.Data.DataRow row in table.Rows) {
                                    rawSize = System.Convert.ToInt64(row["FSLB"].ToString());
                                    row["FSL"] = diskDriveDetails.convertFileSizeToDesiredUnit(rawSize, DAPLibrary.DiskDriveDetails.DiskRptDisplayUnit);
                                    rawAllocated = System.Convert.ToInt64(row["FSODB"].ToString());
                                    row["FSOD"] = diskDriveDetails.convertFileSizeToDesiredUnit(rawAllocated, DAPLibrary.DiskDriveDetails.DiskRptDisplayUnit);
                                }
                                FoldersSubFoldersGrid.DataSource = table;
                                cachedDataTable = table;
                                table = null;
                            }
                            else {
                                FoldersSubFoldersGrid.DataSource = info.gridviewTable;
                            }
                            found = true;
                            break;
                        }
                    }
                }
                if ((found == false)) {
                    cachedDataTable = diskDriveDetails.PopulateAllFoldersAndSubFoldersListTab(fInfo);
                    FoldersSubFoldersGrid.DataSource = cachedDataTable;
                    if ((Program.customSearch == false)) {
                        FoldersSubFoldersInfo newInfo = new FoldersSubFoldersInfo();
                        newInfo.path = fInfo.name;
                        newInfo.gridviewTable = cachedDataTable;
                        Program.FoldersSubFoldersDtList.Add(newInfo);
                        newInfo = null;
                    }
                }
                FoldersSubFoldersGrid.ColumnHeadersVisible = true;
                if ((Activation.RegistrySettings.GetFSFVisibleColumns() != null)) {
                    string visibleColumns = Activation.RegistrySettings.GetFSFVisibleColumns();
                    string[] flags;
                    int index;
                    char[] separators = new char[] {
                            ' '};
                    flags = visibleColumns.Split(separators, System.StringSplitOptions.RemoveEmptyEntries);
                    for (index = 0; (index < System.Linq.Enumerable.Count(flags)); index = (index + 1)) {
                        if ((System.Convert.ToInt32(flags[index]) == 1)) {
                            FoldersSubFoldersGrid.Columns[index].Visible = true;
                        }
                        else {
                            FoldersSubFoldersGrid.Columns[index].Visible = false;
                        }
                    }
                    flags = null;
                }
            }
            catch (System.Exception ex) {
                DiskAnalyzerPro.cGlobalSettings.oLogger.WriteLogException("ONSATISFACTORY PROCESSING ISSUE(02382)", ex, false);
            }
        }
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void ParsePercentValues() {
            System.Data.DataTable table = ((System.Data.DataTable)(OverviewLegendGrid.DataSource));
            decimal[] values = (table != null) ? new decimal[table.Rows.Count] : null;
            try {
                if ((table != null)) {
                    for (int i = 0; (i 
                                < table.Rows.Count); i = (i + 1)) {
                        System.Data.DataRow row = table.Rows[i];
                        string cellText = row["Percent"].ToString();
                        string text = cellText;
                        string trimmed;
                        char[] trimChars = new char[] {
                                '%'};
                        trimmed = text.TrimEnd(trimChars).Trim();
                        ref decimal value = ref values[i];
                        value = System.Convert.ToDecimal(trimmed);
                    }
                    Values = values;
                    values = null;
                    table = null;
                }
            }
            catch (System.Exception ex) {
                DiskAnalyzerPro.cGlobalSettings.oLogger.WriteLogException("ONSATISFACTORY PROCESSING ISSUE(02342)", ex, false);
            }
        }
    }
}
