/*
 * Mutable value struct of counts, byte totals and start and end times. ListOfCounters is a
 * reference, so copies of the struct share one list.
 */
using System;
using System.Collections.Generic;

namespace NorreLix
{
    public struct TMExecuteStatistics
    {
        public long LinesScanned ;
        public int LinesProcessed;
        public int LinesInvalid;
        public DateTime StartTime;
        public DateTime EndTime;
        public long TotalBytes;
        public long ProcessedBytes;
        public List<int[]> ListOfCounters;
    }
}
