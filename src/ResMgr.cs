/*
 * Holds one shared Resources object, created once and never replaced.
 */
using Zenvitor.WatermarkRemover.Properties;

namespace Zenvitor.WatermarkRemover
{
    public static class ResMgr
    {
        public static Resources Table { get; } = new Resources();
    }
}
