/*
 * Gathers diagnostic details about a failure or a user-started report and hands them to the
 * service object returned by WAFGateway.I. The details are the calling or throwing stack frame, a
 * hash of the stack trace text, free-text context and remarks, and attached files. Each send opens
 * a report keyed by the static application name, attaches files through Z or AB by list, passes an
 * XML summary to BB and ends with the one-argument Z. Unhandled exceptions come in through the
 * static handlers, which build a fresh reporter and let ExceptionReporting subscribers add to it.
 * Exceptions inside the sending blocks are caught and discarded.
 */
namespace A {
    public partial class ErrorReporter {
        /// <summary>
        /// Raised only by ReportUnhandled, after frame capture and before sending, so subscribers
        /// can set Context, Remarks or attach files on the reporter they receive.
        /// </summary>
        public static event ErrorReporter.ExceptionReportingHandler ExceptionReporting;
        
        /// <summary>
        /// Static and shared by every instance; while it is null or empty, both Send paths return
        /// without contacting the service.
        /// </summary>
        private static string applicationName;
        private string context;
        private string remarks;
        private string fileName;
        private string lineNumber;
        private string moduleName;
        /// <summary>
        /// These capture fields are filled by CaptureCallerFrame or CaptureExceptionFrame and
        /// written into the report XML.
        /// </summary>
        private string ilOffset;
        private string stackTraceHash;
        private string typeName;
        private string methodName;
        /// <summary>
        /// Paths in files are attached with service.Z and paths in largeFiles with service.AB; a
        /// path lands in at most one list because both Add methods search both lists.
        /// </summary>
        private System.Collections.Generic.List<string> files;
        private System.Collections.Generic.List<string> largeFiles;
        /// <summary>
        /// Both limits stay zero until LoadSizeLimits first runs from AddFile or AddLargeFile.
        /// </summary>
        private long maxLargeFileSize;
        private long maxFileSize;
        
        private enum ReportKind {
            
            UserReport = 0,
            
            HandledException = 1,
            
            UnhandledException = 2,
        }
        
        public static void SetApplicationName(string name) {
            ErrorReporter.applicationName = name;
        }
        
        public string Context {
            set {
                this.context = value;
            }
        }
        
        public string Remarks {
            set {
                this.remarks = value;
            }
        }
        
        /// <summary>
        /// FileName and LineNumber are overwritten by frame capture in Send() and Report, so values
        /// set before those calls are lost; only ExceptionReporting subscribers set them after
        /// capture.
        /// </summary>
        public string FileName {
            set {
                this.fileName = value;
            }
        }
        
        public string LineNumber {
            set {
                this.lineNumber = value;
            }
        }
        
        public ErrorReporter() {
            this.files = new System.Collections.Generic.List<string>();
            this.largeFiles = new System.Collections.Generic.List<string>();
        }
        
        /// <summary>
        /// Returns 0 when added, 1 when the file does not exist, 2 when EMM.I matches an entry in
        /// either list, and 3 when the file exceeds maxFileSize.
        /// </summary>
        public int AddFile(string path) {
            if (this.files == null) {
                return 1;
            }
            if (System.IO.File.Exists(path)) {
                foreach (string file in this.files) {
                    if (EMM.I(file, path)) {
                        return 2;
                    }
                }
                foreach (string file in this.largeFiles) {
                    if (EMM.I(file, path)) {
                        return 2;
                    }
                }
                // Limits must be loaded before the size comparison, because an unset limit of zero
                // would reject every non-empty file.
                this.LoadSizeLimits();
                System.IO.FileInfo info = new System.IO.FileInfo(path);
                // The limit is inclusive: with the 20971520-byte fallback, a file of exactly
                // 20971520 bytes is added and one of 20971521 bytes returns 3.
                if (info.Length <= this.maxFileSize) {
                    this.files.Add(path);
                    return 0;
                }
                return 3;
            }
            return 1;
        }
        
        public int AddLargeFile(string path) {
            if (this.largeFiles == null) {
                return 1;
            }
            if (System.IO.File.Exists(path)) {
                foreach (string file in this.largeFiles) {
                    if (EMM.I(file, path)) {
                        return 2;
                    }
                }
                foreach (string file in this.files) {
                    if (EMM.I(file, path)) {
                        return 2;
                    }
                }
                this.LoadSizeLimits();
                System.IO.FileInfo info = new System.IO.FileInfo(path);
                if (info.Length <= this.maxLargeFileSize) {
                    this.largeFiles.Add(path);
                    return 0;
                }
                return 3;
            }
            return 1;
        }
        
        private void LoadSizeLimits() {
            // After the first run both fields are positive because of the fallbacks, so the
            // service is queried at most once per instance.
            if (this.maxFileSize <= 0 || this.maxLargeFileSize <= 0) {
                try {
                    UFM service = WAFGateway.I;
                    if (service != null) {
                        this.maxFileSize = service.I(1);
                        this.maxLargeFileSize = service.I(2);
                    }
                }
                catch {
                }
                // The fallbacks, 100 MiB for large files and 20 MiB for ordinary ones, apply when
                // the service is null, throws, or returns a non-positive value.
                if (this.maxLargeFileSize <= 0) {
                    this.maxLargeFileSize = 104857600;
                }
                if (this.maxFileSize <= 0) {
                    this.maxFileSize = 20971520;
                }
            }
        }

        public void Send() {
            if (!(string.IsNullOrEmpty(ErrorReporter.applicationName))) {
                // This user-started path sends nothing when no files were attached.
                if (this.files.Count > 0 || this.largeFiles.Count > 0) {
                    // Frame 0 is CaptureCallerFrame, frame 1 is this method, so index 2 is the
                    // code that called Send.
                    this.CaptureCallerFrame(2);
                    try {
                        UFM service = WAFGateway.I;
                        if (service != null) {
                            string reportId = service.I(ErrorReporter.applicationName);
                            foreach (string file in this.files) {
                                service.Z(reportId, file);
                            }
                            foreach (string file in this.largeFiles) {
                                service.AB(reportId, file);
                            }
                            // The XML goes after every attachment and carries no exception type or
                            // message, since exception is null; the one-argument Z comes last.
                            service.BB(reportId, this.BuildReportXml(null, ReportKind.UserReport));
                            service.Z(reportId);
                        }
                    }
                    catch {
                    }
                }
            }
        }
        
        public void Report(System.Exception exception) {
            // As in Send(), index 2 skips CaptureCallerFrame and this method to reach the code
            // that called Report.
            this.CaptureCallerFrame(2);
            this.Send(exception, ReportKind.HandledException);
        }
        
        /// <summary>
        /// Nests three segments under the common application data folder, creates the directory
        /// when missing, and names the file by formatting reportId into a format string.
        /// </summary>
        private string GetReportFilePath(string reportId) {
            string folder = System.IO.Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData), YLM.I(1));
            folder = System.IO.Path.Combine(folder, YLM.I(24));
            string directory = System.IO.Path.Combine(folder, YLM.I(31));
            if (!(System.IO.Directory.Exists(directory))) {
                System.IO.Directory.CreateDirectory(directory);
            }
            return System.IO.Path.Combine(directory, string.Format(YLM.I(58), reportId));
        }
        
        /// <summary>
        /// Unlike the public Send, this path runs without attached files and first registers a
        /// per-report file from GetReportFilePath through VLM.I and service.I(reportId, path).
        /// </summary>
        private void Send(System.Exception exception, ReportKind kind) {
            if (!(string.IsNullOrEmpty(ErrorReporter.applicationName))) {
                try {
                    UFM service = WAFGateway.I;
                    if (service != null) {
                        string reportId = service.I(ErrorReporter.applicationName);
                        string reportFile = this.GetReportFilePath(reportId);
                        bool written = VLM.I(reportFile);
                        bool added = service.I(reportId, reportFile);
                        foreach (string file in this.files) {
                            service.Z(reportId, file);
                        }
                        foreach (string file in this.largeFiles) {
                            service.AB(reportId, file);
                        }
                        service.BB(reportId, this.BuildReportXml(exception, kind));
                        service.Z(reportId);
                    }
                }
                catch {
                }
            }
        }
        
        /// <summary>
        /// Reads the exception through DMM.I from ExceptionObject, which the event args type as
        /// object, before reporting it.
        /// </summary>
        [System.Security.SecurityCritical()]
        public static void OnUnhandledException(object sender, System.UnhandledExceptionEventArgs e) {
            System.Exception exception = DMM.I(e.ExceptionObject);
            ErrorReporter.ReportUnhandled(exception);
        }
        
        /// <summary>
        /// Takes the Exception directly from the event args and reports it as unhandled.
        /// </summary>
        [System.Security.SecurityCritical()]
        public static void OnThreadException(object sender, System.Threading.ThreadExceptionEventArgs e) {
            System.Exception exception = e.Exception;
            ErrorReporter.ReportUnhandled(exception);
        }
        
        /// <summary>
        /// Capture runs before the event so subscriber changes to FileName or LineNumber survive
        /// into the XML. Any exception from capture, a subscriber or sending is caught, and
        /// ErrorReporter.I() is called instead.
        /// </summary>
        public static void ReportUnhandled(System.Exception exception) {
            try {
                ErrorReporter reporter = new ErrorReporter();
                reporter.CaptureExceptionFrame(exception);
                if (ErrorReporter.ExceptionReporting != null) {
                    ErrorReporter.ExceptionReporting(exception, reporter);
                }
                reporter.Send(exception, ReportKind.UnhandledException);
            }
            catch {
                uint result = ErrorReporter.I();
            }
        }
        
        /// <summary>
        /// A null value yields an empty element; other values use ToString, so a Type is written as
        /// its full name.
        /// </summary>
        private void AddElement(System.Xml.XmlElement parent, string name, object value) {
            System.Xml.XmlNode element = parent.OwnerDocument.CreateElement(name);
            System.Xml.XmlNode appended = parent.AppendChild(element);
            if (value != null) {
                element.InnerText = value.ToString();
            }
            else {
                element.InnerText = string.Empty;
            }
        }
        
        /// <summary>
        /// Null or empty text is returned unchanged; a 600-character message becomes its first 512
        /// characters.
        /// </summary>
        private string Truncate(string text, int maxLength) {
            if (!(string.IsNullOrEmpty(text))) {
                if (text.Length > maxLength) {
                    return text.Substring(0, maxLength);
                }
                return text;
            }
            return text;
        }
        
        /// <summary>
        /// Elements for null fields are written empty. The exception type and the truncated message
        /// are added only when an exception is given, with the message placed last.
        /// </summary>
        private string BuildReportXml(System.Exception exception, ReportKind kind) {
            System.Xml.XmlDocument document = new System.Xml.XmlDocument();
            System.Xml.XmlDeclaration declaration = document.CreateXmlDeclaration(YLM.I(73), YLM.I(80), string.Empty);
            document.AppendChild(declaration);
            System.Xml.XmlElement root = document.CreateElement(YLM.I(91));
            System.Xml.XmlNode appended = document.AppendChild(root);
            this.AddElement(root, YLM.I(110), YLM.I(125));
            this.AddElement(root, YLM.I(134), System.Environment.Version);
            this.AddElement(root, YLM.I(147), this.context);
            this.AddElement(root, YLM.I(160), this.remarks);
            this.AddElement(root, YLM.I(177), this.GetKindName(kind));
            if (exception != null) {
                this.AddElement(root, YLM.I(310), exception.GetType());
            }
            this.AddElement(root, YLM.I(207), this.moduleName);
            this.AddElement(root, YLM.I(220), this.ilOffset);
            this.AddElement(root, YLM.I(233), this.stackTraceHash);
            this.AddElement(root, YLM.I(248), this.fileName);
            this.AddElement(root, YLM.I(263), this.lineNumber);
            this.AddElement(root, YLM.I(278), this.typeName);
            this.AddElement(root, YLM.I(295), this.methodName);
            if (exception != null) {
                this.AddElement(root, YLM.I(192), this.Truncate(exception.Message, 512));
            }
            return document.InnerXml;
        }
        
        /// <summary>
        /// Passing true asks for file and line data; without symbols GetFileName returns null and
        /// the line number is written as "0".
        /// </summary>
        private void CaptureCallerFrame(int frameIndex) {
            System.Diagnostics.StackTrace trace = new System.Diagnostics.StackTrace(true);
            System.Diagnostics.StackFrame frame = trace.GetFrame(frameIndex);
            System.Reflection.MethodBase method = frame.GetMethod();
            this.moduleName = method.Module.ToString();
            this.typeName = method.ReflectedType.FullName;
            this.methodName = method.Name;
            this.fileName = frame.GetFileName();
            this.lineNumber = frame.GetFileLineNumber().ToString();
            this.ilOffset = frame.GetILOffset().ToString();
            // The hash covers the whole trace text, so reports from the same call path at the same
            // lines produce the same value.
            this.stackTraceHash = this.ComputeHash(trace.ToString(), System.Text.Encoding.UTF8);
        }
        
        /// <summary>
        /// Frame 0 of an exception's trace is the method where it was thrown, so the report points
        /// at the throw site rather than at this handler.
        /// </summary>
        private void CaptureExceptionFrame(System.Exception exception) {
            System.Diagnostics.StackTrace trace = new System.Diagnostics.StackTrace(exception, true);
            System.Diagnostics.StackFrame frame = trace.GetFrame(0);
            System.Reflection.MethodBase method = frame.GetMethod();
            this.moduleName = method.Module.ToString();
            this.typeName = method.ReflectedType.FullName;
            this.methodName = method.Name;
            this.fileName = frame.GetFileName();
            this.lineNumber = frame.GetFileLineNumber().ToString();
            this.ilOffset = frame.GetILOffset().ToString();
            this.stackTraceHash = this.ComputeHash(trace.ToString(), System.Text.Encoding.UTF8);
        }
        
        /// <summary>
        /// Each kind maps to a string from YLM.I; values outside the enum give an empty string.
        /// </summary>
        private string GetKindName(ReportKind kind) {
            switch (kind) {
                case ReportKind.UserReport:
                    return YLM.I(325);
                case ReportKind.HandledException:
                    return YLM.I(91);
                case ReportKind.UnhandledException:
                    return YLM.I(342);
                default:
                    return string.Empty;
            }
        }
        
        /// <summary>
        /// The 16-byte MD5 digest becomes a hex string through ToHex, and the hash object is
        /// disposed in finally even if encoding or hashing throws.
        /// </summary>
        private string ComputeHash(string text, System.Text.Encoding encoding) {
            System.Security.Cryptography.MD5 md5 = System.Security.Cryptography.MD5.Create();
            byte[] data;
            string hash;
            try {
                data = encoding.GetBytes(text);
                byte[] digest = md5.ComputeHash(data);
                hash = this.ToHex(digest);
            }
            finally {
                if (md5 != null) {
                    ((System.IDisposable)(md5)).Dispose();
                }
            }
            return hash;
        }
        
        /// <summary>
        /// Formats each byte separately with the same format string and appends the pieces in byte
        /// order.
        /// </summary>
        private string ToHex(byte[] bytes) {
            System.Text.StringBuilder builder = new System.Text.StringBuilder();
            for (int index = 0; (index < bytes.Length); index = (index + 1)) {
                builder.Append(bytes[index].ToString(YLM.I(353)));
            }
            return builder.ToString();
        }
        
        /// <summary>
        /// Subscribers receive the exception and the reporter that is about to send it.
        /// </summary>
        public delegate void ExceptionReportingHandler(System.Exception exception, ErrorReporter reporter);
    }
}
