/*
 * Wraps a ReportResult from the runner and answers lookups by row: cell values by column name,
 * integers parsed from them, and the player or team ids in a row. The constructor copies the rows
 * into an array once. Through the runner's service column mapper, it also precomputes which
 * columns hold primary player ids and primary team ids, plus a name-to-index map. Every lookup
 * reads cells by position, so a column's Index must match its cell's position in each row.
 */
using SportsDataInterface.Domain.ReportServices;
using SportsDataInterface.Plugins.RenlavanReports.ApiWrapper.Entities.RenlavanReports.Responses;
using System;
using System.Collections.Generic;
using System.Linq;

namespace SportsDataInterface.Plugins.RenlavanReports.Utilities
{
    public class RenlavanReportRunnerResult
    {
        private IEnumerable<int> _playerIdColumnIndices;
        private IEnumerable<int> _teamIdColumnIndices;
        private Dictionary<string, int> _columnIndices;
        private RenlavanReportRunner _runner;
        private ReportResult _result;
        private ReportRow[] _rows;

        public RenlavanReportRunnerResult(RenlavanReportRunner runner, ReportResult result)
        {
            // _runner and _result are assigned first because the three index helpers called below
            // read both.
            _runner = runner;
            _result = result;

            // Rows are enumerated once here; RowCount and row access then use the array.
            _rows = result.Rows.ToArray();

            _playerIdColumnIndices = GetPlayerIdColumnIndices();
            _teamIdColumnIndices = GetTeamIdColumnIndices();
            _columnIndices = GetColumnIndices();
        }

        public int RowCount => _rows.Length;

        public IEnumerable<string> GetPlayerIds(int rowIndex)
        {
            // The missing-column check comes before the row range check, so a report without
            // player id columns throws InvalidOperationException for any row index.
            if (_playerIdColumnIndices.Count() == 0)
            {
                throw new InvalidOperationException("Player ID column not found in this report");
            }

            if (rowIndex < 0 || rowIndex >= RowCount)
            {
                throw new ArgumentOutOfRangeException($"{nameof(rowIndex)} must be greater than or equal to zero and less than {nameof(RowCount)}");
            }

            var playerIds = new List<string>();
            // Several columns may be marked as primary player id; their non-empty values are
            // returned in column order, and a row with none gives an empty list.
            foreach (int index in _playerIdColumnIndices)
            {
                var playerId = _rows[rowIndex].Cells.ElementAt(index).Value;
                if (string.IsNullOrEmpty(playerId))
                {
                    continue;
                }

                playerIds.Add(playerId);
            }

            return playerIds;
        }

        public IEnumerable<string> GetTeamIds(int rowIndex)
        {
            if (_teamIdColumnIndices.Count() == 0)
            {
                throw new InvalidOperationException("Team ID column not found in this report");
            }

            if (rowIndex < 0 || rowIndex >= RowCount)
            {
                throw new ArgumentOutOfRangeException($"{nameof(rowIndex)} must be greater than or equal to zero and less than {nameof(RowCount)}");
            }

            var teamIds = new List<string>();
            foreach (int index in _teamIdColumnIndices)
            {
                var teamId = _rows[rowIndex].Cells.ElementAt(index).Value;
                if (string.IsNullOrEmpty(teamId))
                {
                    continue;
                }

                teamIds.Add(teamId);
            }

            return teamIds;
        }

        public string GetValue(int rowIndex, string columnName)
        {
            // Here the column is checked first, so an unknown name throws
            // InvalidOperationException even for a valid row, while a known name then has its row
            // range checked.
            if (_columnIndices.TryGetValue(columnName, out int index))
            {
                if (rowIndex < 0 || rowIndex >= RowCount)
                {
                    throw new ArgumentOutOfRangeException($"{nameof(rowIndex)} must be greater than or equal to zero and less than {nameof(RowCount)}");
                }

                return _rows[rowIndex].Cells.Skip(index).First().Value;
            }

            throw new InvalidOperationException($"Column '{columnName}' not found in report");
        }

        public int GetIntValue(int rowIndex, string columnName)
        {
            // Null, empty or non-integer text gives 0: "12" gives 12, while "1.5" and "" give 0.
            // Exceptions from GetValue still propagate.
            string value = GetValue(rowIndex, columnName);
            if (int.TryParse(value, out int intValue))
            {
                return intValue;
            }

            return 0;
        }

        private Dictionary<string, int> GetColumnIndices()
        {
            var columns = new Dictionary<string, int>();

            foreach (var column in _result.Columns)
            {
                // Add throws ArgumentException on a duplicate column name or ArgumentNullException
                // on a null one, and either makes the constructor fail.
                columns.Add(column.Name, column.Index);
            }

            return columns;
        }

        private IEnumerable<int> GetPlayerIdColumnIndices()
        {
            var columns = new List<int>();

            foreach (var column in _result.Columns)
            {
                // Each pass reads _runner.Service, which is looked up by Id; columns with no
                // mapping, or not marked as primary player id, are skipped.
                var mapping = _runner.Service.ColumnMapper.GetMappingById(column.Id);
                if (mapping == null || !mapping.IsPrimaryPlayerId)
                {
                    continue;
                }

                columns.Add(column.Index);
            }

            return columns;
        }

        private IEnumerable<int> GetTeamIdColumnIndices()
        {
            var columns = new List<int>();

            foreach (var column in _result.Columns)
            {
                var mapping = _runner.Service.ColumnMapper.GetMappingById(column.Id);
                // Same filter as for players, using IsPrimaryTeamId instead.
                if (mapping == null || !mapping.IsPrimaryTeamId)
                {
                    continue;
                }

                columns.Add(column.Index);
            }

            return columns;
        }
    }
}
