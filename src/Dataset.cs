/*
 * Holds one dataset: its name, file path, priority and selection flag, counts of attributes,
 * records, values and null or empty values, an attribute table and the row data. The constructor
 * sets every text to empty, every count to zero and priority to the string "1".
 */
using System.Collections;
using System.Data;

namespace Data_Manager
{
    public class Dataset
    {
        public string datasetName;
        public string datasetFilePath;
        public string priority;
        public bool selected;

        public int attributesCount;
        public int recordsCount;
        public int valuesCount;
        public int nullValuesCount;
        public int emptyValuesCount;

        public Hashtable attributes;

        public DataTable data;

        public Dataset()
        {
            this.datasetName = "";
            this.datasetFilePath = "";
            this.priority = "1";

            this.selected = false;

            this.attributesCount = 0;
            this.recordsCount = 0;
            this.valuesCount = 0;
            this.nullValuesCount = 0;
            this.emptyValuesCount = 0;

            this.attributes = new Hashtable();
            this.data = new DataTable();
        }

    }
}
