using System;

namespace SportsDataInterface.Domain.PageServices
{
    /// <summary>
    /// Represents a matched page number.
    /// </summary>
    public class PageNumberMatch
    {
        /// <summary>
        /// Creates a failed page number match.
        /// </summary>
        /// <param name="pageNumber">Page number.</param>
        /// <returns>Failed page number match.</returns>
        public static PageNumberMatch Failed(string pageNumber) =>
            new PageNumberMatch(pageNumber, false, -1, String.Empty);


        /// <summary>
        /// Set to true if this page number is matching against
        /// a RRB custom range (i.e. match against 1-3, and a page
        /// number of 1 or 2 or 3).
        /// </summary>
        public bool IsCustomRange { get; set; } = false;

        /// <summary>
        /// The matched index of the custom range (i.e. range 1-3 against
        /// a page number of 1 would return 0, 2 would return 1).
        /// </summary>
        public int CustomRangeIndex { get; set; } = 0;

        /// <summary>
        /// The number of matched custom ranges.
        /// </summary>
        public int CustomRangeCount { get; set; } = 0;

        /// <summary>
        /// PageNumber is the trimmed form, not the caller's original. Index is a position in the
        /// mask array Match was given, or -1 on failure. Block holds the last blockSize digits, or
        /// is empty. The custom range fields keep their defaults unless set by an initializer, as
        /// Match does for range masks.
        /// </summary>
        public PageNumberMatch(string pageNumber, bool success, int index, string block)
        {
            PageNumber = pageNumber;
            Success = success;
            Index = index;
            Block = block;
        }

        /// <summary>
        /// The page number.
        /// </summary>
        public string PageNumber { get; }

        /// <summary>
        /// True if the match was successful, otherwise false.
        /// </summary>
        public bool Success { get; }

        /// <summary>
        /// The matched index, or -1 if no match.
        /// </summary>
        public int Index { get; }
        
        /// <summary>
        /// The matched block if block settings are being used,
        /// otherwise String.Empty.
        /// </summary>
        public string Block { get; }
    }
}
