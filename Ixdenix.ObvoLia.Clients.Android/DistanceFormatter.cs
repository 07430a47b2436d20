/*
 * Turns an optional distance in metres into display text: empty for null, whole metres below 1000,
 * kilometres with one decimal below 10000, whole kilometres above.
 */
namespace Ixdenix.ObvoLia.Clients.Android
{
    public class DistanceFormatter : IDistanceFormatter
    {
        public string Format(decimal? distance)
        {
            if (!distance.HasValue)
                return string.Empty;

            if (distance.Value < 1000)
                return string.Format("{0}m", (int)distance);
            if (distance < 10000)
                return string.Format("{0}km", (distance/1000).Value.ToString("0.0"));
            return string.Format("{0}km", (int) (distance/1000));


        }
    }
}
