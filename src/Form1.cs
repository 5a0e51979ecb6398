/*
 * Turns each sheet of an Excel workbook into a data file plus one shared C header. It runs either
 * from the form's open button or, when given command-line arguments, as a batch run that exits
 * with a status code. LoadXls opens the workbook through the ACE OLE DB provider, starts the
 * header text, passes each sheet it does not skip to MakeResult, and then writes the header next
 * to the workbook. MakeResult finds the exported block from the first row and first column, swaps
 * values listed in a lookup section below it for that section's first-column numbers, and hands
 * the block to MakeBinary or MakeCsv and then to MakeHeader_add. Header_text accumulates across
 * sheets between MakeHeader_start and MakeHeader_end, so those two calls must bracket all
 * MakeResult calls. The m_error_* fields hold the last sheet and cell touched, so the catch in
 * LoadXls can report where an exception happened.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Data.OleDb;
using System.IO;

namespace Excel_DataParser
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Set by the -B argument or by radioButton4; MakeResult uses it to choose MakeBinary over
        /// MakeCsv.
        /// </summary>
        bool    m_isMakeBinary  =   false;  // 바이너리 파일이냐
        /// <summary>
        /// Set by -E or by radioButton2; MakeHeader_add writes typedef enums when this is true and
        /// #define lines when it is false.
        /// </summary>
        bool    m_isMakeEnum    =   false;  // 헤더파일 define으로 할거냐
        bool    m_isBuildBat    =   false;  // 배치파일로 빌드 시 true

        /// <summary>
        /// Every output path (.table, .csv, .h) is derived from this, so it must be set before
        /// LoadXls runs.
        /// </summary>
        string  m_filePath      =   "";     //엑셀 파일 위치

        private class TypeChecker
        {
            /// <summary>
            /// Starts at U8 with min and max 0; CheckType only widens from here. char_length is the
            /// longest cell so far in bytes, integer cells included, or -1 before the first cell.
            /// </summary>
            public TYPE type        = TYPE.U8 ;
            /// <summary>
            /// min_int and max_int bracket the integer cells seen so far, and both are reset to 0
            /// once the column becomes CHAR.
            /// </summary>
            public int  min_int     = 0 ;
            public int  max_int     = 0 ;
            public int  char_length = -1 ;
        }
/// <summary>
/// Each value is written as a UInt16 type code in the .table header. A CHAR column writes 10 plus
/// its field width, so a longest cell of 5 bytes gives 10 + 5 + 1 = 16, and any code above 10 means
/// a text field of (code minus 10) bytes.
/// </summary>
private     enum    TYPE
{
    S8  = 0,
    U8  = 1,
    S16 = 2,
    U16 = 3,
    S32 = 4,
    CHAR = 10
}

        // 에러정보
        int     m_error_x       =   -1;
        int     m_error_y       =   -1;
        string  m_error_sheet   =   "";

        //.h 파일 생성용
        string  Header_text     =   "";

        // 외부 실행 시
        public Form1( string[] args )
        {
            InitializeComponent();

            // Any argument switches to batch mode: every argument except the last is a flag, and
            // the last is the workbook path. For example, "-B -E Book.xlsx" builds a binary table
            // with an enum header from Book.xlsx.
            if( 1 <= args.Length )
            {
                m_isBuildBat  =   true;

                for (int i = 0; i < args.Length - 1; i++) 
                {
                    // Flags are case-insensitive. Anything other than -B or -E, including the -C
                    // and -D listed in the help text, matches no case and leaves the defaults,
                    // which are already CSV and #define.
                    switch (args[i].ToUpper()) 
                    {
                        case "-B":
                            m_isMakeBinary = true;
                            continue;
                        case "-E":
                            m_isMakeEnum = true;
                            continue;
                    }
                }

                m_filePath = args[args.Length - 1];

                bool isBuilt = false;
                if (System.IO.File.Exists(m_filePath))
                {
                    // LoadXls shows its popups in batch mode too, so after a failure the process
                    // waits until the message box is closed before it exits.
                    isBuilt = LoadXls();
                }

                // In batch mode the process exits from inside the constructor, so the window is
                // never shown and Application.Run is never reached. A missing workbook or a failed
                // export exits with 1.
                Application.ExitThread();
                System.Environment.Exit(isBuilt ? 0 : 1);
            }
        }

        /// <summary>
        /// Shows _s_Text with one line break appended, under the title _s_Title, and blocks until
        /// the box is dismissed.
        /// </summary>
        public void MakePopup(string _s_Title, string _s_Text)
        {
            //안내 팝업창! ^^*
            StringBuilder sb = new StringBuilder();

            sb.Append(_s_Text);
            sb.AppendLine();

            MessageBox.Show(sb.ToString(), _s_Title);
        }

        private void 열기OToolStripButton_Click(object sender, EventArgs e)
        {
            OpenFileDialog ofd = new OpenFileDialog();
            // The *.xl* pattern lists .xls, .xlsx and .xlsm files alike.
            ofd.Filter = "Excel파일|*.xl*";

            if (ofd.ShowDialog() == DialogResult.OK)
            {
                m_filePath = ofd.FileName;
                // Only success gets a popup here, because LoadXls has already shown its own error
                // message when it returns false.
                if (LoadXls())
                    MakePopup("성공적인 빌드", "빌드가 완료 되었습니다.");
            }
        }

        // 여기서부터 각설
        // Returns false when the export failed and its error was shown.
        private bool LoadXls()
        {
            try
            {
                // HDR=NO keeps the sheet's first row as data row 0, which MakeResult relies on for
                // column names; IMEX=1 makes the driver read mixed columns as text.
                string connectString = "Provider=Microsoft.ACE.OLEDB.12.0;Data Source={0};Extended Properties=\"Excel 12.0 Xml;HDR=NO;IMEX=1\"";
               
                using (OleDbConnection excelConnect = new OleDbConnection(
                    string.Format(connectString, m_filePath)))
                {
                    excelConnect.Open();

                    if (excelConnect.State != ConnectionState.Open)
                    {
                        MessageBox.Show("엑셀파일에 연결할 수 없습니다", "에러",
                                MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return false;
                    }

                    // Header 만들기 
                    DataTable Schema    =   excelConnect.GetSchema( "Tables" );
                    // Resets Header_text before any sheet appends to it. If a later sheet fails,
                    // control jumps to the catch before MakeHeader_end, so no new .h file is
                    // written for that run.
                    MakeHeader_start();

                    for (int i = 0; i < Schema.Rows.Count; i++)
                    {
                        // TABLE_NAME lists sheets and named ranges, and sheet names end in '$', as
                        // in "Item$"; the brackets let such names be used in the query.
                        string sQuery = @"SELECT * FROM [" + Schema.Rows[i]["TABLE_NAME"] + "]";

                        OleDbCommand cmd = new OleDbCommand(sQuery, excelConnect);
                        OleDbDataAdapter adapter = new OleDbDataAdapter(cmd);
                        DataSet dataSet = new DataSet();
                        adapter.Fill(dataSet);
                       
                        if (1 <= dataSet.Tables.Count)
                        {
                           // Tables whose name contains '#' are read but not exported.
                           if( !Schema.Rows[i]["TABLE_NAME"].ToString().Contains( "#" ))
                            {
                                // Removing '$' turns "Item$" into "Item", which becomes the output
                                // file name and the prefix of the header names.
                                MakeResult(Schema.Rows[i]["TABLE_NAME"].ToString().Replace("$", ""), dataSet.Tables[0]);
                            }
                        }
                    }

                    // Replaces everything after the last '.' with "h", so "D:\x\Book.xlsx" gives
                    // "D:\x\Book.h".
                    string headerPath = m_filePath.Substring(0, m_filePath.LastIndexOf(".") + 1) + "h";
                    MakeHeader_end(headerPath);

                    excelConnect.Close();
                }
                return true;
            }
            catch (Exception ex)
            {
                // The sheet and indices are whatever MakeResult, MakeBinary or MakeCsv recorded
                // last. x and y are zero-based DataTable column and row indices, not sheet letters
                // or row numbers.
                MakePopup("에러 발생 !!!!!!!!!!", m_error_sheet+"시트 "+ m_error_x + "(X열) " + m_error_y + "(Y열) 에서 문제가 발생하였습니다.\r\n\r\n" + ex.Message);
                return false;
            }
        }
        
        private void    MakeResult( string tableName, DataTable DT )
        {
            // Recorded before anything else, so an error anywhere in this sheet names it.
            m_error_sheet = tableName;

            // Skips tables such as the FilterDatabase range that Excel keeps for a sheet with an
            // autofilter, which the schema lists as well.
            if (tableName.Contains("FilterDatabase"))
                return;

            //시작점 판별
            int Max_X = DT.Columns.Count;
            int Max_Y = DT.Rows.Count;

            // Each min starts at the count and each max at 0, so the loops below can only narrow
            // them onto real cells; if nothing matches, min stays above max and the checks further
            // down throw.
            int min_X = Max_X;
            int min_Y = Max_Y;


            int max_X = 0;
            int max_Y = 0;

            int sort_Y = -1;    // 정렬 구간이 시작되는 행

            // The exported columns run from the first to the last non-empty cell of row 0; empty
            // cells in between stay inside the range.
            for (int cell = 0; cell < Max_X; cell++)
            {
                 if (DT.Rows[0][cell].ToString().Length > 0)
                 {
                    if (min_X > cell) min_X = cell;
                    if (max_X < cell) max_X = cell;
                 }
            }

            // 정렬 시작점 찾기
            for (int cell = 0; cell < Max_Y; cell++)
            {
                string firstStr =   DT.Rows[cell][0].ToString();

                if (firstStr.Length > 0)
                {
                    // A first-column cell that is not empty and does not start with a digit or '-'
                    // marks a data row. For example, "", "Sword", "Shield", "", "1" gives min_Y 1
                    // and max_Y 2. Every row between the two ends is exported, even one whose
                    // first cell is numeric or empty.
                    if ( !( ( '0' <= firstStr[0] && firstStr[0] <= '9' ) ||  firstStr[0] == '-' ) )
                    {
                        if (min_Y > cell) min_Y = cell;
                        if (max_Y < cell) max_Y = cell;
                    }
                }
            }


            // 정렬 지점 찾기
            for (int i = max_Y + 1; i < Max_Y; i++)
            {
                string firstStr =   DT.Rows[i][0].ToString();

                try
                {
                    if( 0 < firstStr.Length )
                    {
                        int.Parse( firstStr );
                        sort_Y      =   i;
                        break;
                    }
                }
                catch (Exception)
                {
                }
            }

            // 정렬시작
            if (min_X > max_X)
            {
                throw new Exception("X 열에 첫번째 줄에 아무런 값도 기입하시지 않으시면 \r\n배열로뽑아낼 구간을 제가 어떻게 알겠어요 ㅜㅜ;; ");
            }

            if (min_Y > max_Y)
            {
                throw new Exception("Y 열에 첫번째 줄에 아무런 값도 기입하시지 않으시면 \r\n배열로뽑아낼 구간을 제가 어떻게 알겠어요 ㅜㅜ;; ");
            }

            // Rows from sort_Y down form a lookup list. For each exported column, any data cell
            // equal to a lookup cell in that column is replaced by the lookup row's first-column
            // value; for example, a lookup row "3 | Sword" turns every "Sword" in that column into
            // "3". The lookup rows themselves are not exported.
            if (sort_Y > 0)
            {
                // 올바른 DT를 생성
                for (int i = min_X ; i <= max_X ; i++)  // X 열
                {
                    for (int k = sort_Y; k < Max_Y; k++)  //Y 열
                    {
                        // Each column's lookup list ends at its first empty cell, so columns can
                        // have lists of different lengths.
                        if (DT.Rows[k][i].ToString().Length == 0)
                        {
                            break;
                        }
                        for (int j = min_Y ; j <= max_Y ; j++)  
                        {
                            // object.Equals compares the cell values exactly, so for text the
                            // match is case- and space-sensitive.
                            if (DT.Rows[j][i].Equals(DT.Rows[k][i]))
                            {
                                DT.Rows[j][i] = DT.Rows[k][0];
                            }
                        }

                    }
                }
            }

            // Bin 파일 만들기~
            if (m_isMakeBinary)
                MakeBinary(tableName, DT, min_X, max_X, min_Y, max_Y);
            else
                MakeCsv(tableName, DT, min_X, max_X, min_Y, max_Y);

            // 해더 파일 만들기 Add
            MakeHeader_add(tableName, DT, min_X, max_X, min_Y, max_Y);

         }

        // 각 행을 체크하여 가장 작은 자료형으로 구한다
        private void    CheckType(object cell, TypeChecker column  )
        {
            // 먼저 int 인지 검사
            try
            {
                // Once a column is CHAR it never goes back to a numeric type; the else branch only
                // keeps widening char_length.
                if (column.type != TYPE.CHAR)
                {
                    // Integer cells count toward the width too, as a later text cell makes them text.
                    if (column.char_length < System.Text.Encoding.Default.GetBytes(cell.ToString()).Length)
                    {
                        column.char_length = System.Text.Encoding.Default.GetBytes(cell.ToString()).Length;
                    }

                    // A cell that int.Parse rejects, such as "1.5", "abc" or a value beyond Int32,
                    // jumps to the catch below and turns the column into CHAR.
                    int intData = int.Parse(cell.ToString());

                    if (column.min_int > intData)
                    {
                        column.min_int = intData;
                    }

                    if (column.max_int < intData)
                    {
                        column.max_int = intData;
                    }

                    // 계속체크하지 않아도 되는게 max 값이 바뀌는 경우 기존 타입 보다 크면 stop
                    while(true)
                    {
                        // Each widening breaks out of the switch to re-test the new type against
                        // both bounds until one fits. For example, 200 then -5: U8 sees min -5 and
                        // becomes S8, then S8 sees max 200 > 127 and becomes S16, which fits.
                        switch( column.type )
                        {
                            case TYPE.U8:
                                if( 0 > column.min_int)
                                {
                                    column.type = TYPE.S8;
                                    break;              // 다시 체크한다
                                }

                                // A value of 70000 goes from U8 to U16 and then to S32 over two
                                // passes; S32 falls to default and stops.
                                if ( Byte.MaxValue < column.max_int )
                                {
                                    column.type = TYPE.U16;
                                    break;              // 다시 체크한다
                                }

                                return;                 // 그만 체크한다 이미 제일 큰 U8 이니까.
                            case TYPE.U16:

                                if (0 > column.min_int)
                                {
                                    column.type = TYPE.S16;
                                    break;              // 다시 체크한다
                                }

                                if (UInt16.MaxValue < column.max_int)
                                {
                                    column.type = TYPE.S32;
                                    break;              // 다시 체크한다
                                }

                                return;                 // 그만 체크한다 이미 제일 큰 U16 이니까.
                            case TYPE.S8:
                                if (-127 > column.min_int)
                                {
                                    column.type = TYPE.S16;
                                    break;              // 다시 체크한다
                                }

                                if (SByte.MaxValue < column.max_int)
                                {
                                    column.type = TYPE.S16;
                                    break;              // 다시 체크한다
                                }

                                return;                 // 그만 체크한다 이미 제일 큰 S8 이니까.
                            case TYPE.S16:
                                if (-32767 > column.min_int)
                                {
                                    column.type = TYPE.S32;
                                    break;              // 다시 체크한다
                                }

                                if (Int16.MaxValue < column.max_int)
                                {
                                    column.type = TYPE.S32;
                                    break;              // 다시 체크한다
                                }

                                return;                 // 그만 체크한다 이미 제일 큰 S16 이니까.
                            default:
                                return;
                        }// switch end
                    }// while end
                }
                else
                {
                    if (column.char_length < System.Text.Encoding.Default.GetBytes(cell.ToString()).Length)
                    {
                        column.char_length = System.Text.Encoding.Default.GetBytes(cell.ToString()).Length;
                    }

                    column.type = TYPE.CHAR;
                    column.max_int = column.min_int = 0;
                    return;  // 그만 체크한다 이미 제일 큰 char 이니까.
                }

            }
            catch (Exception)
            {
                // Failed parses land here. char_length is updated before the type flips, so the
                // width covers both this cell and any earlier numbers.
                if (column.char_length < System.Text.Encoding.Default.GetBytes(cell.ToString()).Length)
                {
                    column.char_length = System.Text.Encoding.Default.GetBytes(cell.ToString()).Length;
                }

                column.type = TYPE.CHAR;
                column.max_int = column.min_int = 0;
                return;  // 그만 체크한다 이미 제일 큰 char 이니까.
            }

        }
            // 바이너리 파일일 경우
        private void MakeBinary(string tableName, DataTable DT, int min_X, int max_X, int min_Y, int max_Y)
        {
            m_error_x = -1;
            m_error_y = -1;

            // One TypeChecker per exported column, indexed by x - min_X.
            TypeChecker[] arTypeCheck = new TypeChecker[max_X - min_X + 1] ;

            // Writes <sheet>.table beside the workbook, for example "D:\x\Item.table".
            string filePath =   m_filePath.Substring( 0 , m_filePath.LastIndexOf( Path.DirectorySeparatorChar ) + 1 ) + tableName + ".table";

            // Deleting first means OpenOrCreate starts from an empty file rather than overwriting
            // only the front of an older, longer one.
            System.IO.File.Delete( filePath ) ;
            FileStream  fs  =   new FileStream( filePath , FileMode.OpenOrCreate , FileAccess.Write );
            BinaryWriter    writer  =   new BinaryWriter( fs );

            // HEAD 체크
            writer.Write( 'H' );
            writer.Write( 'E' );
            writer.Write( 'A' );
            writer.Write( 'D' );

            // File layout: the four characters HEAD (one byte each under BinaryWriter's default
            // UTF-8), then the column count and row count as little-endian UInt16, one UInt16 type
            // code per column, BODY, and then every row in order, with each cell at its column's
            // width: 1 byte for S8/U8, 2 for S16/U16, 4 for S32, and char_length + 1 for CHAR.
            writer.Write((UInt16)(max_X - min_X + 1));
            writer.Write((UInt16)(max_Y - min_Y + 1));

            // Header 계산
            for( int x = min_X ; x <= max_X ; x++ )
            {
                m_error_x   =   x;
                arTypeCheck[ x - min_X ]    =   new TypeChecker();

                for( int y = min_Y ; y <= max_Y ; y++ )
                {
                    m_error_y   =   y;
                    // Empty cells are not typed but are rewritten to "0" in the shared DataTable.
                    // The body pass can then parse them, and MakeHeader_add later sees "0"
                    // wherever a cell in the range was empty.
                    if (DT.Rows[y][x].ToString().Length != 0)
                    {
                        CheckType(DT.Rows[y][x], arTypeCheck[x - min_X]);
                    }
                    else
                    {
                        DT.Rows[y][x]   =   "0";
                    }
                }
            }


            // 계산된 Header 작성 
            for( int x = min_X ; x <= max_X ; x++ )
            {
                switch( arTypeCheck[ x - min_X ].type )
                {
                    case TYPE.S8:
                    case TYPE.U8:
                    case TYPE.S16:
                    case TYPE.U16:
                    case TYPE.S32:
                        writer.Write( (UInt16)arTypeCheck[ x - min_X ].type );
                        break;
                    case TYPE.CHAR:
                        // The extra byte beyond char_length leaves room for a terminating zero
                        // after the longest string.
                        writer.Write((UInt16)(TYPE.CHAR + arTypeCheck[x - min_X].char_length + 1));
                        break;
                }
            }

            // 바디 시작
            writer.Write( 'B' );
            writer.Write( 'O' );
            writer.Write( 'D' );
            writer.Write( 'Y' );
            //row
            for( int y = min_Y ; y <= max_Y ; y++ )
            {
                m_error_y   =   y;
                // column
                for (int x = min_X ; x <= max_X ; x++)
                {
                    m_error_x   =   x;
                    // Each cell is parsed again with the type chosen for its column, which the
                    // first pass sized from the column's min and max; if a parse still throws,
                    // m_error_x and m_error_y point at that cell.
                    switch( arTypeCheck[ x - min_X ].type )
                    {
                        case TYPE.S8:
                            writer.Write(SByte.Parse(DT.Rows[y][x].ToString()));
                            break;
                        case TYPE.U8:
                            writer.Write(Byte.Parse(DT.Rows[y][x].ToString()));
                            break;
                        case TYPE.S16:
                            writer.Write(Int16.Parse(DT.Rows[y][x].ToString()));
                            break;
                        case TYPE.U16:
                            writer.Write(UInt16.Parse(DT.Rows[y][x].ToString()));
                            break;
                        case TYPE.S32:
                            writer.Write(Int32.Parse(DT.Rows[y][x].ToString()));
                            break;
                        case TYPE.CHAR:
                            // A new byte array is zero-filled, so shorter strings are padded with
                            // zeros and every field ends with at least one zero byte; for example,
                            // width 6 holds "Sword" as five bytes plus one zero.
                            Byte [] field = new byte[ arTypeCheck[x - min_X].char_length + 1];

                            System.Text.Encoding.Default.GetBytes(DT.Rows[y][x].ToString()).CopyTo(field, 0);

                            writer.Write(field, 0, field.Length);
                            break;
                    }
                }
            }


            // Closing the writer flushes its buffered bytes to the stream.
            writer.Close();
            fs.Close();
        }

            // 바이너리 파일이 아닐 경우
        private void MakeCsv(string tableName, DataTable DT, int min_X, int max_X, int min_Y, int max_Y)
        {
            m_error_x = -1;
            m_error_y = -1;

            // Writes <sheet>.csv beside the workbook; FileMode.Create below overwrites any older
            // file.
            string filePath =   m_filePath.Substring( 0 , m_filePath.LastIndexOf( Path.DirectorySeparatorChar ) + 1 ) + tableName + ".csv";

            String text = "";

            //row
            for (int y = min_Y ; y <= max_Y ; y++)
            {
                m_error_y = y;
                
                // column
                for (int x = min_X ; x <= max_X ; x++)
                {
                    m_error_x   =   x;
                    // For example, the row "a", "", "b,c" becomes a,,"b,c" followed by \r\n.
                    if (DT.Rows[y][x].ToString().Length != 0)
                    {
                        if (DT.Rows[y][x].ToString().IndexOfAny(new[] { ',', '"', '\r', '\n' }) >= 0)
                        {
                            // Values that contain a comma, a quote or a line break are wrapped in
                            // quotes, with quotes inside doubled. Empty cells still produce their
                            // separator.
                            text += '"' + DT.Rows[y][x].ToString().Replace("\"", "\"\"") + '"';
                        }
                        else
                        {
                            text += DT.Rows[y][x].ToString();
                        }
                    }
                    text += x == max_X ? "\r\n" : ",";
                }
            }

            // csv 저장
            FileStream fs = File.Open(filePath, FileMode.Create);
            // Uses Encoding.Default, the same encoding used for the .table strings and the .h
            // file.
            byte[] bt = System.Text.Encoding.Default.GetBytes(text);

            fs.Write(bt, 0, bt.Length);
            fs.Close();
        }

        // 새로운 헤더 파일 생성
        private void    MakeHeader_start()
        {

            // Starts a fresh header for the whole workbook; MakeHeader_add then appends one block
            // per sheet.
            Header_text = "";
            Header_text += "//This header file is Excel_DataParser has been created automatically.\r\n";
            Header_text += "//Please request to improve the +82-10-0000-0000\r\n";
            Header_text += "//Producer : 홍 길동\r\n";

            // Takes the file name between the last directory separator and the last '.', so
            // "D:\\x\\Book.xlsx" (or "/x/Book.xlsx") gives "Book" for the include guard.
            string FileName     = m_filePath.Substring(m_filePath.LastIndexOf(Path.DirectorySeparatorChar) + 1, m_filePath.Length - (m_filePath.LastIndexOf(Path.DirectorySeparatorChar) + 1) - (m_filePath.Length - m_filePath.LastIndexOf(".")));
            // The include guard is built from the upper-cased file name, for example
            // __TABLE_AUTO_HEADER__BOOK__ for Book.xlsx.
            Header_text     += "#ifndef __TABLE_AUTO_HEADER__" + FileName.ToUpper() + "__\r\n";
            Header_text     += "#define __TABLE_AUTO_HEADER__" + FileName.ToUpper() + "__\r\n\r\n";

        }

        // 기존 헤더에 대한 정보 추가
        private void    MakeHeader_add(string tableName, DataTable DT , int minX , int maxX , int minY , int maxY )
        {
            string temp;

            // 테이블 작업을 시작
            if ( m_isMakeEnum )
            {
                // 테이블 이름
                temp = "\r\n// " + tableName + " tab\r\n";
                Header_text += temp;

                // 헤러 테이블 보유
                temp = "typedef enum\r\n{\r\n";
                Header_text += temp;

                Header_text +=  "\t" + tableName.ToUpper() + "_X_MAX_LENGTH          = " +(maxX - minX + 1 )+",\r\n";
                Header_text +=  "\t" + tableName.ToUpper() + "_Y_MAX_LENGTH          = " +(maxY - minY + 1 )+",\r\n";

                Header_text += "} TABLE_" + tableName.ToUpper() + "_INFO;\r\n" ;

                //x열 이넘 구하기
                Header_text +=  "typedef enum\r\n{\r\n";
                // Names come from row 0. For example, table "Item" with header "Max Hp" at x 3 and
                // minX 1 gives ITEM_X__MAX_HP = 2. Empty headers are skipped but still counted, so
                // offsets stay aligned with the columns in the .table and .csv.
                for(int x = minX ; x <= maxX ; x ++ )
                {
                    //첫번째 열 = 정렬 값이니까
                    if (DT.Rows[0][x].ToString().Length < 1)
                        continue;

                    temp = (tableName + "_X__" + DT.Rows[0][x].ToString()).ToUpper();

                    temp = temp.Replace(' ', '_');
                    temp = temp.Replace(',', '_');

                    temp = "\t" + temp;

                    // Pads the name to 60 characters, with at least one space, so the values line
                    // up; for example, a tab plus ITEM_X__HP (11 characters) gets 49 spaces.
                    int space = 60 - temp.Length;
                    if (space < 1) space = 1;
                    for (int sp = 0; sp < space ; sp++)
                    {
                        temp += " ";
                    }

                    temp += " = " + (x - minX) + ",\r\n";

                    Header_text +=  temp;
               }
                Header_text += "} TABLE_" + tableName.ToUpper() + "_X;\r\n" ;


                // y열 이넘 구하기
                Header_text +=  "typedef enum\r\n{\r\n";
                // Row names come from column 0 with the prefix tableName__Y_ and the value y -
                // minY; for example, "Sword" in the first exported row gives ITEM__Y_SWORD = 0.
                for( int y = minY ; y <= maxY ; y ++ )
                {
                    //첫번째 열 = 정렬 값이니까
                    if (DT.Rows[y][0].ToString().Length < 1)
                        continue;


                    temp = (tableName + "__Y_" + DT.Rows[y][0].ToString()).ToUpper();

                    temp = temp.Replace(' ', '_');
                    temp = temp.Replace(',', '_');

                    temp = "\t" + temp;


                    int space = 60 - temp.Length;
                    if (space < 1) space = 1;

                    for (int sp = 0; sp < space ; sp++)
                    {
                        temp += " ";
                    }

                    temp += " = " + (y - minY) + ",\r\n";

                    Header_text += temp;
                }

                Header_text += "} TABLE_" + tableName.ToUpper() + "_Y;\r\n" ;

            }
            else // define
            {
                // 테이블 이름
                temp = "\r\n// " + tableName + " tab\r\n";
                Header_text += temp;

                // 테이블 보유
                Header_text +=  "#define " + tableName.ToUpper() + "_X_MAX_LENGTH          " +(maxX - minX + 1 )+"\r\n";
                Header_text +=  "#define " + tableName.ToUpper() + "_Y_MAX_LENGTH          " +(maxY - minY + 1 )+"\r\n";

                // Same names and offsets as the enum branch, written as #define NAME value.
                for(int x = minX ; x <= maxX ; x ++ )
                {
                    //첫번째 열 = 정렬 값이니까
                    if (DT.Rows[0][x].ToString().Length < 1)
                        continue;

                    temp = (tableName + "_X__" + DT.Rows[0][x].ToString()).ToUpper();

                    temp = temp.Replace(' ', '_');
                    temp = temp.Replace(',', '_');

                    temp = "#define " + temp;

                    int space = 60 - temp.Length;
                    if (space < 1) space = 1;
                    for (int sp = 0; sp < space ; sp++)
                    {
                        temp += " ";
                    }

                    temp += (x - minX) + "\r\n";

                    Header_text += temp;
               }


                for(int y = minY ; y <= maxY ; y ++ )
                {
                    //첫번째 열 = 정렬 값이니까
                    if (DT.Rows[y][0].ToString().Length < 1)
                        continue;


                    temp = (tableName + "__Y_" + DT.Rows[y][0].ToString()).ToUpper();

                    temp = temp.Replace(' ', '_');
                    temp = temp.Replace(',', '_');

                    temp = "#define " + temp;


                    int space = 60 - temp.Length ;
                    if (space < 1) space = 1;

                    for (int sp = 0; sp < space ; sp++)
                    {
                        temp += " ";
                    }

                    temp += (y - minY) + "\r\n";

                    Header_text += temp;
                }
            }

        }

        // 헤더 파일 저장 종료 ㅠㅠ
        private void    MakeHeader_end( string path )
        {
            // Closes the include guard opened in MakeHeader_start, so this must run once, after
            // the last sheet.
            Header_text     += "\r\n#endif //__TABLE_AUTO_HEADER__" ;

            System.IO.File.Delete( path ) ;

            FileStream  fs  =   File.Open(path, FileMode.Create);
            byte[] bt = System.Text.Encoding.Default.GetBytes(Header_text);

            fs.Write(bt, 0, bt.Length);
            fs.Close();
        }

        /// <summary>
        /// Both radio buttons of groupBox1 share this handler. It reads radioButton1 rather than
        /// sender, so the result is the same whichever button raised the event.
        /// </summary>
        private void radioButton_CheckedChanged_Header(object sender, EventArgs e)
        {
            if (radioButton1.Checked)
            {
                m_isMakeEnum = false;
            }
            else
            {
                m_isMakeEnum = true;
            
            }
        }

        /// <summary>
        /// Both buttons of groupBox2 share this handler; radioButton3 checked means CSV, and
        /// otherwise the binary .table is built.
        /// </summary>
        private void radioButton_CheckedChanged_Build(object sender, EventArgs e)
        {
            if (radioButton3.Checked)
            {
                m_isMakeBinary = false;
            }
            else
            {
                m_isMakeBinary = true;

            }
        }

        /// <summary>
        /// Lists the batch flags; the constructor acts only on -B and -E.
        /// </summary>
        private void 도움말LToolStripButton_Click(object sender, EventArgs e)
        {
            MakePopup("도움말", "★★배치 파일 빌드 명령★★\r\n\r\n-B : 바이너리 파일로 빌드 \r\n-C : CSV 파일로 빌드 \r\n-D : 헤더파일을 #define 형으로 생성\r\n-E : 헤더파일을 enum 형으로 생성\r\n\r\n ex> D:\\bin\\Excel_DataParser.exe -B -E Genesis.xlsx");
        }

        /// <summary>
        /// Shows a fixed message and changes no state.
        /// </summary>
        private void 저장SToolStripButton_Click(object sender, EventArgs e)
        {
            MakePopup("레지스트리에 저장하는건 아직 미구현", "맛있는거 사주시면 구현해드릴게요\r\n\r\n\t\t\t\t길동");
        }



    }
}
