/*
 * Keeps every video's sections in one static dictionary keyed by file path, with each file's list
 * in the order sections were added. The update methods find a section by file and ID and change
 * the stored object in place. The Get methods return new arrays that still hold those same Section
 * objects. Unknown files or IDs give empty arrays or no change.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Zenvitor.WatermarkRemover.WXFFMPEG;

namespace Zenvitor.WatermarkRemover
{
    /// <summary>
    /// Each video file's sections, in the order they were added. A section is found by its ID.
    /// </summary>
    public static class SectionDataMgr
    {
        /// <summary>
        /// Keys use the default ordinal, case-sensitive comparer, so two spellings of one path make
        /// two entries.
        /// </summary>
        private static readonly Dictionary<string, List<Section>> data = new Dictionary<string, List<Section>>();

        /// <summary>
        /// One entry per file; VideoWidth, VideoHeight and Duration are left for the caller.
        /// </summary>
        public static List<VideoConvertData> GetDataForConvert()
        {
            // Later UpdateData calls also show in the returned entries, because the arrays share
            // their Section objects.
            return data.Select(d => new VideoConvertData { File = d.Key, Sections = d.Value.ToArray() }).ToList();
        }

        public static Section[] GetSectionDataOfFile(string file)
        {
            List<Section> sections;
            return data.TryGetValue(file, out sections) ? sections.ToArray() : new Section[0];
        }

        public static RectangleF[] GetSelectorRects(string file, int sectionId)
        {
            return Find(file, sectionId)?.Rects ?? new RectangleF[0];
        }

        public static void AddData(string file, Section section)
        {
            if (!data.ContainsKey(file))
            {
                data[file] = new List<Section>();
            }
            data[file].Add(section);
        }

        public static void RemoveData(string file)
        {
            data.Remove(file);
        }

        public static void RemoveData(string file, int sectionId)
        {
            List<Section> sections;
            if (data.TryGetValue(file, out sections))
            {
                // This removes every section with that ID, and the remaining sections keep their
                // own IDs.
                sections.RemoveAll(s => s.ID == sectionId);
            }
        }

        public static void UpdateData(string file, int sectionId, RectangleF[] rects)
        {
            var section = Find(file, sectionId);
            if (section != null)
            {
                // A null rects becomes an empty array, so Rects stays non-null for
                // BuildDelogoFilter, which loops over it.
                section.Rects = rects ?? new RectangleF[0];
            }
        }

        public static void UpdateData(string file, int sectionId, long timeBegin, long timeEnd)
        {
            var section = Find(file, sectionId);
            if (section != null)
            {
                section.StartTime = timeBegin;
                section.EndTime = timeEnd;
            }
        }

        private static Section Find(string file, int sectionId)
        {
            List<Section> sections;
            // If IDs repeat, only the earliest section added with that ID is returned.
            return data.TryGetValue(file, out sections) ? sections.FirstOrDefault(s => s.ID == sectionId) : null;
        }
    }
}
