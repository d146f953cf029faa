/*
 * Holds a fixed data file name as a constant in a class that cannot be instantiated.
 */
namespace ResultBuilderShared.Datas
{
    public class ResultBuilderConstants
    {
        public const string advDataFileName = "5854ADA5-F7CB-4379-89C8-FBA7639A45D1_2_4_3_9-adv.dta";

        private ResultBuilderConstants()
        {
        }
    }
}
