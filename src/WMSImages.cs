/*
 * Ordered list of the image formats a server offers. Add appends without checking, so duplicates
 * are kept. Lookup by name compares each format's extension ignoring case and throws
 * KeyNotFoundException when none matches, and Value joins the extensions with commas.
 */
using GIS.Model;
using System;
using System.Collections.Generic;

namespace WMS
{
    public class WMSImages : GisParam
    {

        private List<WMSImage> _images; 

        public int Count { get { return _images.Count; } }

        public WMSImage this[int key] { get => _images[key]; set => _images[key] = value; }
        public WMSImage this[string key]
        {
            get
            {
                foreach (WMSImage image in _images)
                {
                    if (image.Value().Equals(key, StringComparison.InvariantCultureIgnoreCase))
                    {
                        return image;
                    }
                }

                throw new KeyNotFoundException();
            }
        }
        public void Add(WMSImage image) => _images.Add(image);
        public WMSImages() { _images = new List<WMSImage>(); }
        public WMSImages(WMSImage image)
        {
            _images = new List<WMSImage>();
            _images.Add(image);
        }
        public override string Label() => "IMAGES";
        public override string Value()
        {
            string result = "";
            if (_images == null) return result;
            if (_images.Count == 0) return result;
            // Example: PNG then JPEG gives "png,jpeg"; an empty list gives an empty string.
            result = _images[0].Value();
            for (int i = 1; i < _images.Count; i++)
            {
                result += "," + _images[i].Value();
            }
            return result;
        }

        /// <summary>
        /// The same extensions as Value, one list entry each.
        /// </summary>
        public List<string> Names
        {
            get
            {
                List<string> result = new List<string>();
                for (int i = 0; i < _images.Count; i++)
                {
                    WMSImage value = _images[i];
                    result.Add(value.Value());
                }

                return result;
            }
        }

        /// <summary>
        /// Returns the list itself, so changes made through it alter this collection.
        /// </summary>
        public List<WMSImage> Images => _images;
    }
}
