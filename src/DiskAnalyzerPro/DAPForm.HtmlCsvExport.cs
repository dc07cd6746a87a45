/*
 * Builds a report of a folder-scan table as an HTML fragment or as delimiter-separated text, and
 * converts folder trees between live FolderInfo objects and a serializable copy for saving and
 * loading. Both export methods write the same heading block (category, product name, time,
 * selectedPath), drop the same five columns, and can add a totals row filled from the text of the
 * form's drive labels. SaveTree turns each root node's FolderInfo tag into a
 * FolderInfoSerializable tree and hands the list to SerializeObject. LoadTree passes the file path
 * to a FolderTreeLoader that runs on its own thread. Most failures are logged and swallowed,
 * giving an empty string, null or nothing back.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Data.OleDb;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Serialization;
using Xceed.Compression.Formats;
using Xceed.FileSystem;
using Xceed.Zip;
using Activation;
using DiskAnalyzerPro.engine;
using Application = System.Windows.Forms.Application;
using Control = System.Windows.Forms.Control;
using Cursor = System.Windows.Forms.Cursor;
using DataGrid = System.Windows.Forms.DataGrid;
using Directory = System.IO.Directory;
using Exception = System.Exception;
using Path = System.IO.Path;

namespace DiskAnalyzerPro
{
    public partial class DAPForm : Form
    {
        /// <summary>
        /// Returns two HTML tables in one string: a heading table, then a data table with a header
        /// row, one row per DataRow and an optional totals row. An empty string means an exception
        /// was caught and logged, so callers should treat it as failure.
        /// </summary>
        public string ExportDatatableToHtml( DataTable dt, bool showTotal )
        {
            // The whole document builds up here and becomes a string only at the end, so a failure
            // midway discards everything.
            StringBuilder sb = new StringBuilder();
            try
            {
                // Set table border style 
                sb.Append( Constants.cTABLE_LEFT_LARGE );
                sb.Append( Constants.cNEW_LINE );

                //MultiColumn Header
                sb.Append( Constants.cTRS );
                // Heading labels come from resource strings, so their text follows the loaded
                // language.
                sb.Append( Constants.cNEW_LINE + Constants.cTH_LEFT + cResourceManager.LoadString( "Category" ) + Constants.cTH_RIGHT );
                sb.Append( Constants.cNEW_LINE );

                sb.Append( "<th colspan=\"" + Constants.cTD_LEFT + cResourceManager.LoadString( "CompanyName" ) + ": " + cGlobalSettings.GetProductNameFromDesc() + "\"></th>" );
                sb.Append( Constants.cNEW_LINE );
                sb.Append( Constants.cNEW_LINE );

                // DateTime.Now is turned into text with the current culture's default format, so
                // the stamp differs between locales.
                sb.Append( Constants.cNEW_LINE + Constants.cTD_LEFT + cResourceManager.LoadString( "GeneratedOn" ) + DateTime.Now + "</td>" );
                sb.Append( Constants.cNEW_LINE );
                sb.Append( Constants.cNEW_LINE );

                // selectedPath is read from form state when the export runs, not from the table
                // itself.
                sb.Append( Constants.cNEW_LINE + Constants.cTD_LEFT + cResourceManager.LoadString( "CurrentDirectory" ) + ": " + selectedPath + "</td>" );
                sb.Append( Constants.cNEW_LINE );
                sb.Append( Constants.cTR_RIGHT );
                sb.Append( Constants.cLINE_BREAK );
                sb.Append( Constants.cNEW_LINE );

                // Data table start 
                sb.Append( Constants.cTABLE_LEFT_LARGE );
                sb.Append( Constants.cTRS );

                // Creating title row 
                foreach ( DataColumn dc in dt.Columns )
                {
                    // The same five column names are left out of the header, data and totals
                    // loops; change all three lists together or cells will no longer sit under
                    // their headers.
                    if ( dc.ColumnName != Constants.cManifestSchemaNS &&
                         dc.ColumnName != Constants.cDataPropertyName &&
                         dc.ColumnName != Constants.cWindowStyleProperty &&
                         dc.ColumnName != Constants.cForeColorProperty &&                                               
                         dc.ColumnName != Constants.cBackColorProperty )

                    {
                        sb.Append( Constants.cTH_LEFT_PADDING );
                        sb.Append( dc.ColumnName );
                        sb.Append( Constants.cTD_RIGHT );
                    }
                }

                sb.Append( Constants.cTR_RIGHT );

                // Data row 
                foreach ( DataRow dr in dt.Rows )
                {
                    sb.Append( Constants.cTRS );
                    foreach ( DataColumn dc in dt.Columns )
                    {
                        if ( dc.ColumnName != Constants.cManifestSchemaNS &&
                             dc.ColumnName != Constants.cDataPropertyName &&
                             dc.ColumnName != Constants.cWindowStyleProperty &&
                             dc.ColumnName != Constants.cForeColorProperty &&
                             dc.ColumnName != Constants.cBackColorProperty )
                        {
                            sb.Append( Constants.cTD_LEFT_BORDER );
                            // A DBNull cell prints as an empty string, because DBNull.ToString
                            // returns "".
                            sb.Append( dr[dc.ColumnName].ToString() );
                            sb.Append( Constants.cTD_RIGHT );
                        }
                    }

                    sb.Append( Constants.cTR_RIGHT );
                }

         
                // The totals row has one cell per visible column, like the data rows, so it lines
                // up with the header.
                if ( showTotal )
                {
                    // Footer Row 
                    sb.Append( Constants.cTRS );

                    foreach ( DataColumn dc in dt.Columns )
                    {
                        if ( dc.ColumnName != Constants.cManifestSchemaNS &&
                             dc.ColumnName != Constants.cDataPropertyName &&
                             dc.ColumnName != Constants.cWindowStyleProperty &&
                             dc.ColumnName != Constants.cForeColorProperty && 
                             dc.ColumnName != Constants.cBackColorProperty )
                        {
                            // Four named columns take the current text of four drive labels on the
                            // form, and every other visible column gets an empty cell. Example:
                            // visible columns Name, cSIZE_REQUIRED, cSIZE_ON_DISK give the cells
                            // "", DrivePathLabel.Text and DriveUsedLabel.Text.
                            if ( dc.ColumnName == Constants.cSIZE_REQUIRED )
                            {
                                sb.Append( Constants.cTD_LEFT );
                                sb.Append( DrivePathLabel.Text );
                                sb.Append( Constants.cTD_RIGHT );
                            }

                            else if ( dc.ColumnName == Constants.cSIZE_ON_DISK )
                            {
                                sb.Append( Constants.cTD_LEFT );
                                sb.Append( DriveUsedLabel.Text );
                                sb.Append( Constants.cTD_RIGHT );
                            }

                            else if ( dc.ColumnName == Constants.cNO_OF_FILES )
                            {
                                sb.Append( Constants.cTD_LEFT );
                                sb.Append( DriveTypeLabel.Text );
                                sb.Append( Constants.cTD_RIGHT );
                            }

                            else if ( dc.ColumnName == Constants.cNO_OF_FOLDERS )
                            {
                                sb.Append( Constants.cTD_LEFT );
                                sb.Append( DriveFreeLabel.Text );
                                sb.Append( Constants.cTD_RIGHT );
                            }
                            else
                            {
                                sb.Append( Constants.cTD_LEFT );
                                sb.Append( Constants.cTD_RIGHT );
                            }
                        }
                    }

                    sb.Append( Constants.cTR_RIGHT );
                }

                // Table end. 
                sb.Append( Constants.cTABLE_RIGHT_INDENT_LEFT  + Constants.cCXTABLE );
                sb.Append( Constants.cTABLE_RIGHT_INDENT_RIGHT );
                sb.Append( Constants.cTABLE_RIGHT_INDENT_RIGHT );

                string strData = sb.ToString();


                return strData;
            }
            catch ( Exception ex )
            {
                // The exception is logged and not rethrown; the empty string below is the only
                // signal to the caller.
                cGlobalSettings.oLogger.WriteLogException( "MethodInvoker", ex, false );
                return string.Empty;
            }
            finally
            {
                sb = null;
            }
        }

        /// <summary>
        /// Builds delimited text line by line with AppendLine: a token line, four heading lines
        /// each followed by a blank line, the header line, one line per DataRow and an optional
        /// totals line. On an exception it logs and returns an empty string.
        /// </summary>
        public string ExportDataGridToCSV( DataTable dt, bool showTotal )
        {
            string strDelimiter = Constants.cCOMMA;
            // An empty or null registry value keeps the comma; any other value, even several
            // characters, becomes the separator for every line.
            if ( !string.IsNullOrEmpty( RegistrySettings.GetCsvSeparator() ) )
            {
                strDelimiter = RegistrySettings.GetCsvSeparator();
            }

            StringBuilder sb = new StringBuilder();

            try
            {
                // The first line is the literal CSV_Token followed by one delimiter, for example
                // "CSV_Token," with the default comma.
                sb.AppendLine( "CSV_Token" + strDelimiter );

                sb.AppendLine();

                // Heading lines are single fields with no delimiter, each followed by an empty
                // line.
                sb.AppendLine( cResourceManager.LoadString( "Category" ) );
                sb.AppendLine();

                sb.AppendLine( cResourceManager.LoadString( "CompanyName" ) + ": " + cGlobalSettings.GetProductNameFromDesc() );
                sb.AppendLine();

                sb.AppendLine( cResourceManager.LoadString( "GeneratedOn" ) + DateTime.Now );
                sb.AppendLine();

                sb.AppendLine( cResourceManager.LoadString( "CurrentDirectory" ) + ": " + selectedPath );
                sb.AppendLine();

                //Header
                string[] arrHeader = new string[dt.Columns.Count];
                // Each array has a slot for every column, and excluded columns leave their slot
                // null. string.Join writes null as an empty field, so an excluded column still
                // takes a position. Example: columns A, an excluded one, and B give the header
                // "A,,B", and data rows keep the same positions.
                for ( int i = 0; i < dt.Columns.Count; i++ )
                {
                    if ( dt.Columns[i].ColumnName != Constants.cManifestSchemaNS && 
                         dt.Columns[i].ColumnName != Constants.cWindowStyleProperty && 
                         dt.Columns[i].ColumnName != Constants.cForeColorProperty && 
                         dt.Columns[i].ColumnName != Constants.cBackColorProperty && 
                         dt.Columns[i].ColumnName != Constants.cDataPropertyName )
                    {
                        arrHeader[i] = dt.Columns[i].ColumnName;
                    }
                }

                sb.AppendLine( string.Join( strDelimiter, arrHeader ) );


                //Data rows
                foreach ( DataRow dr in dt.Rows )
                {
                    string[] arrBody = new string[dt.Columns.Count];
                    for ( int i = 0; i < dt.Columns.Count; i++ )
                    {
                        if ( dt.Columns[i].ColumnName != Constants.cManifestSchemaNS && 
                             dt.Columns[i].ColumnName != Constants.cWindowStyleProperty &&
                             dt.Columns[i].ColumnName != Constants.cForeColorProperty && 
                             dt.Columns[i].ColumnName != Constants.cBackColorProperty && 
                             dt.Columns[i].ColumnName != Constants.cDataPropertyName )
                        {
                            // The value is looked up by column name; ToString turns DBNull into an
                            // empty field.
                            string strValue = dr[dt.Columns[i].ColumnName].ToString();
                            // Instead of quoting, every delimiter inside a value is deleted. With
                            // a comma separator, "1,024" becomes "1024".
                            strValue = strValue.Replace( strDelimiter, "" );
                            arrBody[i] = strValue;
                        }
                    }

                    sb.AppendLine( string.Join( strDelimiter, arrBody ) );
                }

                //Footer
                if ( showTotal )
                {
                    // Same mapping as the HTML totals row: four named columns take drive-label
                    // text, other visible columns get an empty string, and excluded ones stay null
                    // and so are empty.
                    string[] arrFooter = new string[dt.Columns.Count];
                    for ( int i = 0; i < dt.Columns.Count; i++ )
                    {
                        if ( dt.Columns[i].ColumnName != Constants.cManifestSchemaNS && 
                             dt.Columns[i].ColumnName != Constants.cWindowStyleProperty && 
                             dt.Columns[i].ColumnName != Constants.cForeColorProperty && 
                             dt.Columns[i].ColumnName != Constants.cDataPropertyName && 
                             dt.Columns[i].ColumnName != Constants.cBackColorProperty )
                        {

                            if ( dt.Columns[i].ColumnName == Constants.cSIZE_REQUIRED )
                            {
                                arrFooter[i] = DrivePathLabel.Text;
                            }
                            else if ( dt.Columns[i].ColumnName == Constants.cSIZE_ON_DISK )
                            {
                                arrFooter[i] = DriveUsedLabel.Text;
                            }
                            else if ( dt.Columns[i].ColumnName == Constants.cNO_OF_FILES )
                            {
                                arrFooter[i] = DriveTypeLabel.Text;
                            }
                            else if ( dt.Columns[i].ColumnName == Constants.cNO_OF_FOLDERS )
                            {
                                arrFooter[i] = DriveFreeLabel.Text;
                            }
                            else
                            {
                                arrFooter[i] = string.Empty;
                            }
                        }
                    }

                    sb.AppendLine( string.Join( strDelimiter, arrFooter ) );
                }

                string strData = sb.ToString();
                return strData;
            }
            catch ( Exception ex )
            {
                // The error is logged with an empty context string and the method returns an empty
                // string.
                cGlobalSettings.oLogger.WriteLogException( "", ex, false );
                return string.Empty;
            }
            finally
            {
                sb = null;
            }
        }

        /// <summary>
        /// Opens the Windows disconnect-network-drive dialog through WNetDisconnectDialog, with
        /// this form's window handle as owner; the return value is ignored.
        /// </summary>
        private void ShowDisconnectDialog( object sender, EventArgs e )
        {
            WNetDisconnectDialog( Handle, 0x00000001 );
        }


        /// <summary>
        /// Only each root node's Tag is used. Nesting comes from FolderInfo.foldersInfo and not
        /// from the TreeNode children, so which nodes are shown or expanded has no effect on what
        /// is saved. A Tag that is not a FolderInfo makes the cast throw, and the catch logs it.
        /// </summary>
        public static void SaveTree( TreeView tree, string filename )
        {
            try
            {
                FolderInfoSerializableList oFolderInfoSerializableList = new FolderInfoSerializableList();

                foreach ( TreeNode oNodes in tree.Nodes )
                {
                    FolderInfoSerializable oFolderInfoSerializable = new FolderInfoSerializable();
                    // If conversion fails, ToSerializableTree returns null, and that null goes
                    // into the list as it is.
                    oFolderInfoSerializableList.AddFolderInfoSerializable( ToSerializableTree( (FolderInfo) oNodes.Tag ) );
                }

                // Any exception from writing the file is caught below and only logged, so the
                // caller gets no sign that the save failed.
                SerializeObject( oFolderInfoSerializableList, filename );
                oFolderInfoSerializableList = null;
            }
            catch ( Exception ex )
            {
                cGlobalSettings.oLogger.WriteLogException( "SaveTree", ex, false );
            }
        }

        /// <summary>
        /// Wraps the tree and the file path in a LoadRequest, gives it to a FolderTreeLoader as
        /// Context, calls UIThread with PostScanCompletion, then runs LoadFolders on a new thread
        /// and returns at once. The tree is filled in later, from that thread.
        /// </summary>
        public static void LoadTree( TreeView tree, string filename )
        {
            Thread th;
            FolderTreeLoader oLoader;
            LoadRequest oRequest = new LoadRequest();

            oRequest.TargetTree = tree;
            oRequest.FilePath = filename;

            try
            {
                oLoader = new FolderTreeLoader();
                oLoader.Context = oRequest;

                Program.oMainReference.UIThread( PostScanCompletion );

                oLoader.FolderList = null;
                // A new Thread is a foreground thread by default, so the process stays alive until
                // LoadFolders finishes.
                th = new Thread( oLoader.LoadFolders );
                th.Start();
                oLoader.FolderList = null;
            }
            catch ( Exception ex )
            {
                cGlobalSettings.oLogger.WriteLogException( "LoadTree", ex, false );
            }
        }

        /// <summary>
        /// Creates the WaitScreen on first use and keeps it in waitScreen for later calls. The
        /// shared bScanComplete flag is cleared before the progress display opens.
        /// </summary>
        private void ShowWaitScreen()
        {
            try
            {
                if ( waitScreen == null )
                {
                    waitScreen = new WaitScreen();
                }

                cGlobalSettings.bScanComplete = false;
                Program.oMainReference.Progress_Show( waitScreen, true );
            }
            catch ( Exception ex )
            {
                cGlobalSettings.oLogger.WriteLogException( "", ex, false );
            }
        }

        /// <summary>
        /// Builds a TreeNode for a FolderInfo and its subfolders by recursion, one level per folder
        /// level. The node text is displayName, Name is info.name (the key that name-based node
        /// lookups use) and Tag keeps the FolderInfo. On an exception it logs and returns null.
        /// </summary>
        public static TreeNode populateTree( FolderInfo info )
        {
            TreeNode children;
            try
            {
                children = new TreeNode( info.displayName );
                children.Tag = info;
                children.Name = info.name;

                // Node images are set before any children are added.
                Program.oMainReference.SetNodeImageKeys( children, false );
                foreach ( FolderInfo finfo in info.foldersInfo )
                {
                    // A subfolder with a null or empty displayName is skipped along with its whole
                    // subtree.
                    if ( !string.IsNullOrEmpty( finfo.displayName ) )
                    {
                        children.Nodes.Add( populateTree( finfo ) );
                    }
                }

                return children;
            }
            catch ( Exception ex )
            {
                cGlobalSettings.oLogger.WriteLogException( "PopulateTree", ex, false );
                return null;
            }
        }
        
        /// <summary>
        /// Copies every scalar field of a FolderInfo into a new FolderInfoSerializable, stores file
        /// names taken from each FileInfo, and converts subfolders with ToSerializableFolder. Its
        /// body matches ToSerializableFolder, so a field added to FolderInfo must be copied in both
        /// and read back in FromSerializable.
        /// </summary>
        static FolderInfoSerializable ToSerializableTree( FolderInfo info )
        {
            FolderInfoSerializable retInfo;
            FieldInfo fieldInfo;

            string strFieldInfo;

            try
            {
                retInfo = new FolderInfoSerializable();
                retInfo.name = info.name;
                retInfo.displayName = info.displayName;
                retInfo.parent = info.parent;
                retInfo.percentOfParent = info.percentOfParent;
                retInfo.type = info.type;
                retInfo.lastModified = info.lastModified;
                retInfo.attributes = info.attributes;
                retInfo.createdDate = info.createdDate;
                retInfo.lastAccessedDate = info.lastAccessedDate;
                retInfo.sidName = info.sidName;
                retInfo.dosName = info.dosName;
                retInfo.sizeInBytes = info.sizeInBytes;
                retInfo.sizeOnDiskInBytes = info.sizeOnDiskInBytes;
                retInfo.noOfFiles = info.noOfFiles;
                retInfo.noOfFolders = info.noOfFolders;
                retInfo.sizeOfFiles = info.sizeOfFiles;
                // Each file's text comes from the non-public instance field "_name" declared on
                // FileSystemInfo. FromSerializable later passes these strings to File.Exists and
                // new FileInfo, so they are read back as paths. If GetField finds no such field it
                // returns null, the next line throws, and the catch below returns null.
                foreach ( FileInfo fileInfo in info.filesInfo )
                {
                    fieldInfo = typeof(FileSystemInfo).GetField( "_name", BindingFlags.NonPublic | BindingFlags.Instance );
                    strFieldInfo = fieldInfo.GetValue( fileInfo ).ToString();
                    retInfo.fileNames.Add( strFieldInfo );

                }
                foreach ( FolderInfo folderInfo in info.foldersInfo )
                {
                    retInfo.foldersInfo.Add( ToSerializableFolder( folderInfo ) );
                }

                return retInfo;
            }
            catch ( Exception ex )
            {
                cGlobalSettings.oLogger.WriteLogException( "MethodInvoker", ex, false );
                // Besides logging, a failure shows a stop message box captioned with the product
                // name, and the null result then goes into the parent's list.
                MessageBox.Show( ex.Message, cGlobalSettings.GetProductNameFromDesc(), MessageBoxButtons.OK, MessageBoxIcon.Stop );

                return null;
            }

        }

        /// <summary>
        /// The per-folder recursion step, with the same copying as ToSerializableTree. retInfo is
        /// created before the try, but the catch returns null and not the partly filled object.
        /// </summary>
        static FolderInfoSerializable ToSerializableFolder( FolderInfo info )
        {
            var retInfo = new FolderInfoSerializable();
            try
            {
                retInfo.name = info.name;
                retInfo.displayName = info.displayName;
                retInfo.parent = info.parent;
                retInfo.percentOfParent = info.percentOfParent;
                retInfo.type = info.type;
                retInfo.lastModified = info.lastModified;
                retInfo.attributes = info.attributes;
                retInfo.createdDate = info.createdDate;
                retInfo.lastAccessedDate = info.lastAccessedDate;
                retInfo.sidName = info.sidName;
                retInfo.dosName = info.dosName;
                retInfo.sizeInBytes = info.sizeInBytes;
                retInfo.sizeOnDiskInBytes = info.sizeOnDiskInBytes;
                retInfo.noOfFiles = info.noOfFiles;
                retInfo.noOfFolders = info.noOfFolders;
                retInfo.sizeOfFiles = info.sizeOfFiles;
                foreach ( FileInfo fileInfo in info.filesInfo )
                {
                    FieldInfo fieldInfo = typeof(FileSystemInfo).GetField( "_name", BindingFlags.NonPublic | BindingFlags.Instance );
                    string stringField = fieldInfo.GetValue( fileInfo ).ToString();
                    retInfo.fileNames.Add( stringField );

                }
                foreach ( FolderInfo folderInfo in info.foldersInfo )
                {
                    retInfo.foldersInfo.Add( ToSerializableFolder( folderInfo ) );
                }

                return retInfo;
            }
            catch ( Exception ex )
            {
                cGlobalSettings.oLogger.WriteLogException( "MethodInvoker", ex, false );
                MessageBox.Show( ex.Message, cGlobalSettings.GetProductNameFromDesc(), MessageBoxButtons.OK, MessageBoxIcon.Stop );

                return null;
            }
        }

        /// <summary>
        /// Rebuilds a FolderInfo from its serializable copy. A stored file name is dropped when
        /// File.Exists is false, so filesInfo can come back shorter than the saved list while
        /// noOfFiles and the size fields keep their saved values. Subfolders go through
        /// ConvertFromSerializable.
        /// </summary>
        static FolderInfo FromSerializable( FolderInfoSerializable info )
        {
            FolderInfo retInfo = null;
            try
            {
                retInfo = new FolderInfo();
                retInfo.name = info.name;
                retInfo.displayName = info.displayName;
                retInfo.parent = info.parent;
                retInfo.percentOfParent = info.percentOfParent;
                retInfo.type = info.type;
                retInfo.lastModified = info.lastModified;
                retInfo.attributes = info.attributes;
                retInfo.createdDate = info.createdDate;
                retInfo.lastAccessedDate = info.lastAccessedDate;
                retInfo.sidName = info.sidName;
                retInfo.dosName = info.dosName;
                retInfo.sizeInBytes = info.sizeInBytes;
                retInfo.sizeOnDiskInBytes = info.sizeOnDiskInBytes;
                retInfo.noOfFiles = info.noOfFiles;
                retInfo.noOfFolders = info.noOfFolders;
                retInfo.sizeOfFiles = info.sizeOfFiles;
                foreach ( string strFileName in info.fileNames )
                {
                    // File.Exists gives false, not an exception, for a null, empty or invalid path
                    // and for a file the caller cannot access, so such entries are dropped without
                    // a message.
                    if ( File.Exists( strFileName ) )
                    {
                        FileInfo fileInfo = new FileInfo( strFileName );
                        retInfo.filesInfo.Add( fileInfo );
                    }
                }
                foreach ( FolderInfoSerializable folderInfo in info.foldersInfo )
                {
                    retInfo.foldersInfo.Add( ConvertFromSerializable( folderInfo ) );
                }

                return retInfo;
            }
            catch ( Exception ex )
            {
                cGlobalSettings.oLogger.WriteLogException( "MethodInvoker", ex, false );
                MessageBox.Show( ex.Message, cGlobalSettings.GetProductNameFromDesc(), MessageBoxButtons.OK, MessageBoxIcon.Stop );

                // The return value is taken before the finally block runs, so clearing retInfo
                // there does not change the result. After an exception the caller gets the object
                // filled only up to the step that failed.
                return retInfo;
            }
            finally
            {
                retInfo = null;
            }
        }
    }
}
