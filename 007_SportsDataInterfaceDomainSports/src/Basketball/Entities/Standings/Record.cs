/*
 * Win-loss record of one RecordType; WinRatio is stored and is not computed from Wins and Losses.
 */
namespace SportsDataInterface.Domain.Sports.Basketball.Entities.Standings
{
    public class Record
    {
        public string RecordType { get; set; }

        public int Wins { get; set; }

        public int Losses { get; set; }

        public double WinRatio { get; set; }
    }
}
