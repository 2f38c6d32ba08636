// Stand-in for Unity's User Reporting SDK Unity.Cloud.UserReporting.UserReportMetric: a sampled metric's count and sum.
namespace Unity.Cloud.UserReporting
{
    public struct UserReportMetric
    {
        public string Name { get; set; }
        public int Count { get; set; }
        public double Sum { get; set; }

        public void Sample(double value)
        {
            Count++;
            Sum += value;
        }
    }
}
