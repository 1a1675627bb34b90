/*
 * Serializable yearly window made of a start month and day plus a length in days, which
 * Winterworld reads to decide when the world is available.
 */
using System;
using UnityEngine;

namespace TordeRel
{
    [Serializable]
    public class TimeFrame
    {
        [Range(0, 365)]
        public int days = 0;

        [Range(1, 12)]
        public int startMonth = 1;

        public int startDay = 1;
    }
}
