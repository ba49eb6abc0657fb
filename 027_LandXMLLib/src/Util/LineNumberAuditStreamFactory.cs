/*
 * Counts lines instead of writing files: each stream handed out only raises the counter of its
 * file's context. Contexts are kept by file name in AuditContexts, so streams created again for
 * the same name add to the same count.
 */
using System.Collections.Generic;

namespace LandXmlLib.Util
{
    /// <summary>
    /// 行数カウント用
    /// Streamを生成する
    /// </summary>
    internal class LineNumberAuditStreamFactory : IFileStreamFactory
    {
        public LineNumberAuditStreamFactory()
        {
            AuditContexts = new Dictionary<string, LineNumberAuditContext>();
        }

        public Dictionary<string, LineNumberAuditContext> AuditContexts { get; set; }

        public IFileStreamWrapper CreateStream(string fileName)
        {
            bool hasContext = AuditContexts.ContainsKey(fileName);
            // The first request for a name creates and registers its context; later requests reuse
            // it. For example, two streams for one name that each write three lines leave Count at
            // 6.
            var auditContext = hasContext ? AuditContexts[fileName] : new LineNumberAuditContext();

            if (!hasContext)
            {
                auditContext.FileName = fileName;
                AuditContexts[fileName] = auditContext;
            }

            return new LineNumberAuditStream(auditContext);
        }

        public class LineNumberAuditStream : IFileStreamWrapper
        {
            private readonly LineNumberAuditContext _context;

            public LineNumberAuditStream(LineNumberAuditContext context)
            {
                _context = context;
            }

            public void Dispose()
            {
            }

            public void WriteLine(string line)
            {
                _context.Count++;
            }
        }
    }
}
