/*
 * Keeps one static list of Dataset objects shared by the program.
 */
using System.Collections.Generic;

namespace Data_Manager
{
    public static class Datasets
    {
        public static List<Dataset> collection = new List<Dataset>();
    }
}
