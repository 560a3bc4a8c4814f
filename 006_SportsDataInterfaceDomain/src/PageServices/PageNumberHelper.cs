using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace SportsDataInterface.Domain.PageServices
{
    /// <summary>
    /// Provides utility methods for processing page numbers.
    /// </summary>
    public static class PageNumberHelper
    {
        /// <summary>
        /// Matches a numeric page number against an enumeration of masks.  The
        /// masks will be compared against the page number until they are either exhausted,
        /// or a match is found.
        /// </summary>
        /// <param name="pageNumber">Numeric page number to be matched.</param>
        /// <param name="blockSize">The expected block size to imply a match.</param>
        /// <param name="pageRangeMasks">Enumeration of masks to be used for matching.</param>
        /// <returns>Object containing matched result data.</returns>
        public static PageNumberMatch Match(string pageNumber, int blockSize, IEnumerable<string> pageRangeMasks)
        {
            // Leading zeros are stripped first, so "0101" matches like "101".
            pageNumber = TrimPageNumber(pageNumber);

            string[] masks = pageRangeMasks.ToArray();
            // With a block size, the trimmed number needs a prefix digit before the block: block
            // size 2 requires three or more characters.
            bool useBlockSize = (blockSize > 0);

            //
            // Pages with a block size specified cannot be less than the block size
            // when looking for a match.
            //
            if (useBlockSize && (pageNumber.Length < blockSize + 1))
                return PageNumberMatch.Failed(pageNumber);

            // The first matching mask wins.
            for (int maskIndex = 0; maskIndex < masks.Length; maskIndex++)
            {
                string mask = TrimMask(masks[maskIndex]);

                //
                // round robin block numbers can have custom ranges specified against the mask with a '-'
                // between two ranges of numbers. For example, 101-104 would indicate a mask block should
                // match against page numbers 101, 102, 103, and 104.
                //
                if (mask.Contains("-"))
                {
                    // Range masks are skipped when a block size is set, the number isn't a ulong,
                    // or the mask has wildcards.
                    if (!ulong.TryParse(pageNumber, out ulong number) ||
                        (blockSize > 0) ||
                        mask.Contains("*") || !TryParseCustomRange(mask, out ulong numberMask1, out ulong numberMask2))
                        continue;

                    // Bounds are inclusive: 101-104 with page 103 gives index 2 and count 4. A
                    // start above the end matches nothing.
                    if ((number >= numberMask1) && (number <= numberMask2))
                    {
                        return new PageNumberMatch(pageNumber, true, maskIndex, string.Empty) 
                        {
                            IsCustomRange = true,
                            CustomRangeIndex = Convert.ToInt32(number - numberMask1),
                            CustomRangeCount = Convert.ToInt32(numberMask2 - numberMask1 + 1)
                        };
                    }
                }

                //
                // Single page masks cannot be less than the block size.
                //
                if (mask.Length < blockSize + 1)
                    continue;

                // The mask's last blockSize characters become wildcards: mask 1200 with block size
                // 2 matches page 1234, block "34".
                if (useBlockSize)
                    mask = mask.Substring(0, mask.Length - blockSize) + new string('*', blockSize);

                // Each * is exactly one digit and the anchors force full length, so 1** matches
                // 100 to 199 only.
                mask = "^" + TrimPageNumber(mask.Replace("*", "[0-9]")) + "$";

                if (System.Text.RegularExpressions.Regex.IsMatch(pageNumber, mask))
                {
                    //
                    // Return the matching block.
                    //
                    var block = useBlockSize ? 
                        pageNumber.Substring(pageNumber.Length - blockSize, blockSize) : 
                        string.Empty;

                    return new PageNumberMatch(pageNumber, true, maskIndex, block);
                }
            }

            return PageNumberMatch.Failed(pageNumber);
        }
        /// <summary>
        /// Returns a range for the page number mask based on it's range options.
        /// </summary>
        /// <param name="pageNumberMask">Page number mask.</param>
        /// <param name="blockSize">Block size.</param>
        /// <param name="minimumBlockValue">The minimum block value.</param>
        /// <param name="maximumBlockValue">The maximum block value.</param>
        /// <returns>A page number range.</returns>
        public static PageNumberRange GetRange(string pageNumberMask, int blockSize, int minimumBlockValue, int maximumBlockValue)
        {
            pageNumberMask = TrimMask(pageNumberMask);
            bool useBlockSize = (blockSize > 0);

            if (useBlockSize && (pageNumberMask.Length < blockSize + 1))
                return new PageNumberRange("?", "?");

            //
            // Check our block zero logic.
            //
            if (!useBlockSize && TryParseCustomRange(pageNumberMask, out ulong minimum, out ulong maximum))
            {
                // Parsing drops leading zeros, so 0101-0104 gives 101 and 104.
                return new PageNumberRange(minimum.ToString(), maximum.ToString());
            }

            // Without a block size, wildcards read as zero, so mask 1** reports 100 as both
            // minimum and maximum.
            pageNumberMask = pageNumberMask.Replace("*", "0");

            if (useBlockSize)
            {
                // blockFormat pads block values to blockSize digits: mask 5** with block size 2, minimum
                // 1 and maximum 20 gives 501 and 520.
                string blockFormat = new string('0', blockSize);
                string prefix = pageNumberMask.Substring(0, pageNumberMask.Length - blockSize);

                return new PageNumberRange(
                    prefix + minimumBlockValue.ToString(blockFormat),
                    prefix + maximumBlockValue.ToString(blockFormat));
            }
                
            return new PageNumberRange(pageNumberMask, pageNumberMask);
        }
        /// <summary>
        /// Removes any leading zeros from a page number.
        /// </summary>
        /// <param name="pageNumber">Numeric page number.</param>
        /// <returns>Trimmed page number.</returns>
        public static string TrimPageNumber(string pageNumber)
        {
            if (pageNumber == null)
                return string.Empty;

            pageNumber = pageNumber.Trim();

            // At least one character is kept, so "000" becomes "0".
            while ((pageNumber.Length > 1) && pageNumber.StartsWith("0"))
                pageNumber = pageNumber.Remove(0, 1);

            return pageNumber;
        }
        /// <summary>
        /// Trims a page number mask of whitespace and other illegal characters.
        /// </summary>
        /// <param name="mask">Page number mask.</param>
        /// <returns>Trimmed page number mask.</returns>
        private static string TrimMask(string mask)
        {
            // Only ordinary spaces are removed inside the mask; a null mask throws.
            mask = mask.Trim();
            mask = mask.Replace(" ", "");
            return mask;
        }
        private static bool TryParseCustomRange(string mask, out ulong rangeStart, out ulong rangeEnd)
        {
            rangeStart = 0;
            rangeEnd = 0;

            // \d also matches non-ASCII digits, which ulong.TryParse then rejects along with
            // values above ulong.MaxValue.
            var match = System.Text.RegularExpressions.Regex.Match(mask, @"^(?'range1'\d+)\-(?'range2'\d+)$");

            if (!match.Success)
                return false;

            var range1 = match.Groups["range1"].Value;
            var range2 = match.Groups["range2"].Value;

            if (!ulong.TryParse(range1, out rangeStart))
                return false;

            if (!ulong.TryParse(range2, out rangeEnd))
                return false;

            return true;
        }
    }
}
