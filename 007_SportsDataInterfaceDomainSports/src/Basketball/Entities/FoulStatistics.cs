/*
 * Per-player foul counts, with a copy constructor and a derived total.
 */
namespace SportsDataInterface.Domain.Sports.Basketball.Entities
{
    public class FoulStatistics
    {
        public FoulStatistics()
        {}

        /// <summary>
        /// Copies every stored field one by one. TotalFouls is computed, so it needs no copy. Any
        /// new stored field must be added here too, or clones will leave it at its default.
        /// </summary>
        public FoulStatistics(FoulStatistics clone)
        {
            PlayerName = clone.PlayerName;
            PlayerJerseyNumber = clone.PlayerJerseyNumber;
            FoulsDrawn = clone.FoulsDrawn;
            FlagrantFouls = clone.FlagrantFouls;
            OffensiveFouls = clone.OffensiveFouls;
            TechFouls = clone.TechFouls;
            CoachTechFouls = clone.CoachTechFouls;
            TeamTechFouls = clone.TeamTechFouls;
            TeamFouls = clone.TeamFouls;
            PersonalFouls = clone.PersonalFouls;
        }

        public string PlayerName { get; set; }
        public string PlayerJerseyNumber { get; set; }
        public int FoulsDrawn { get; set; }
        public int FlagrantFouls { get; set; }
        public int OffensiveFouls { get; set; }
        public int TechFouls { get; set; }
        public int CoachTechFouls { get; set; }
        public int TeamTechFouls { get; set; }
        public int TeamFouls { get; set; }
        /// <summary>
        /// Sums flagrant, offensive, technical and personal fouls only. Fouls drawn, coach,
        /// team-technical and team fouls are left out. For example, 1 flagrant, 2 offensive, 1
        /// technical and 3 personal give 7.
        /// </summary>
        public int TotalFouls => FlagrantFouls + OffensiveFouls + TechFouls + PersonalFouls;
        public int PersonalFouls { get; set; }
    }
}
