using System;

namespace SportsDataInterface.Domain.Parsers
{
    public class LineParser
    {
        public event EventHandler<LineParsedEventArgs> LineParsed;

        /// <summary>
        /// Defaults to Environment.NewLine, which is "\r\n" on Windows and "\n" elsewhere.
        /// </summary>
        public LineParser()
            : this(Environment.NewLine)
        {

        }

        /// <summary>
        /// Defines the _buffer.
        /// </summary>
        private string _buffer = string.Empty;

        /// <summary>
        /// Initializes a new instance of the <see cref="LineParser"/> class.
        /// </summary>
        /// <param name="terminator">The terminator<see cref="string"/>.</param>
        public LineParser(string terminator)
        {
            Terminator = terminator;
        }

        /// <summary>
        /// Gets or sets the Terminator.
        /// </summary>
        public string Terminator { get; set; }

        /// <summary>
        /// The OnLineParsed.
        /// </summary>
        /// <param name="line">The line<see cref="string"/>.</param>
        protected virtual void OnLineParsed(string line)
        {
            LineParsed?.Invoke(this, new LineParsedEventArgs(line));
        }

        /// <summary>
        /// The Feed.
        /// </summary>
        /// <param name="data">The data<see cref="string"/>.</param>
        public void Feed(string data)
        {
            // Text after the last terminator stays buffered until a later Feed completes it. With
            // terminator "\n", Feed("ab\ncd") raises "ab" and keeps "cd", then Feed("e\n") raises
            // "cde".
            _buffer += data;

            int idx = _buffer.IndexOf(Terminator);
            while (idx != -1)
            {
                // get rest of buffer after the terminator
                int dataStart = (idx + Terminator.Length);
                // get the line - might be blank
                string line = (idx > 0) ? _buffer.Substring(0, idx) : string.Empty;

                // Raised synchronously for each complete line, including empty ones from
                // consecutive terminators.
                OnLineParsed(line);

                _buffer = (dataStart < _buffer.Length) ? _buffer.Substring(dataStart) : string.Empty;

                idx = _buffer.IndexOf(Terminator);
            }
        }

        /// <summary>
        /// Discards any partial line still buffered.
        /// </summary>
        public void Reset() => _buffer = string.Empty;
    }

    public class LineParsedEventArgs : EventArgs
    {
        public LineParsedEventArgs(string line)
        {
            Line = line;
        }

        public string Line { get; }
    }
}
