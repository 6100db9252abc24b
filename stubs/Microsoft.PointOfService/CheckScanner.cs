// Stand-in for POS for .NET (Microsoft.PointOfService): a simulated check scanner. Each line
// appended to devices/CheckScanner.in while the device is enabled is one check put into the
// scanner's slot: the path of an image file (PNG, BMP, JPEG, GIF or TIFF) of that check.
// BeginInsertion waits for a check, EndInsertion scans it, RetrieveImage and RetrieveMemory put the
// scanned or stored image into ImageData and raise a DataEvent.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Threading;

namespace Microsoft.PointOfService
{
    [Flags]
    public enum CheckColors
    {
        Mono = 1,
        GrayScale = 2,
        Color16 = 4,
        Color256 = 8,
        Full = 16,
    }

    [Flags]
    public enum CheckImageFormats
    {
        Native = 1,
        Tiff = 2,
        Bmp = 4,
        Jpeg = 8,
        Gif = 16,
    }

    public enum CheckImageClear
    {
        All = 1,
        FileId = 2,
        FileIndex = 3,
        ImageTagData = 4,
    }

    public enum CheckImageLocate
    {
        FileId = 1,
        FileIndex = 2,
        ImageTagData = 3,
    }

    public enum ImageMemoryStatus
    {
        Empty = 1,
        Ok = 2,
        Full = 3,
    }

    public enum MapMode
    {
        Dots = 1,
        Twips = 2,
        English = 3,
        Metric = 4,
    }

    public class CheckScanner : PosDevice
    {
        /// <summary>The crop area ID that stands for the whole scanned image.</summary>
        public const int EntireImage = -1;
        private const int MemoryCapacity = 16;

        private readonly object slotLock = new object();
        private readonly Queue<string> slot = new Queue<string>();
        private readonly Dictionary<int, Rectangle> cropAreas = new Dictionary<int, Rectangle>();
        private readonly List<StoredImage> memory = new List<StoredImage>();
        private bool inserting;
        private bool removing;
        private Image scanned;
        private Image imageData;
        private int nextFileIndex = 1;

        public CheckScanner()
        {
            Color = CheckColors.Mono;
            ImageFormat = CheckImageFormats.Native;
            MapMode = MapMode.Dots;
            Quality = 200;
            FileId = "";
            ImageTagData = "";
        }

        private class StoredImage
        {
            public string FileId;
            public int FileIndex;
            public string ImageTagData;
            public Image Image;
        }

        public bool CapAutoContrast { get { return false; } }
        public bool CapAutoGenerateFileId { get { return false; } }
        public bool CapAutoGenerateImageTagData { get { return false; } }
        public bool CapAutoSize { get { return true; } }
        public CheckColors CapColor { get { return CheckColors.Mono | CheckColors.GrayScale | CheckColors.Full; } }
        public bool CapConcurrentMicr { get { return false; } }
        public bool CapContrast { get { return true; } }
        public bool CapDefineCropArea { get { return true; } }
        public CheckImageFormats CapImageFormat { get { return CheckImageFormats.Native | CheckImageFormats.Bmp | CheckImageFormats.Tiff | CheckImageFormats.Jpeg | CheckImageFormats.Gif; } }
        public bool CapImageTagData { get { return true; } }
        public bool CapMicrDevice { get { return false; } }
        public bool CapStoreImageFiles { get { return true; } }
        public bool CapValidationDevice { get { return false; } }
        public int MaxCropAreas { get { return 8; } }
        public int[] QualityList { get { return new[] { 100, 200, 300 }; } }

        public CheckColors Color { get; set; }
        public bool ConcurrentMicr { get; set; }
        public int Contrast { get; set; }
        public int DocumentHeight { get; set; }
        public int DocumentWidth { get; set; }
        public string FileId { get; set; }
        public int FileIndex { get; set; }
        public CheckImageFormats ImageFormat { get; set; }
        public string ImageTagData { get; set; }
        public MapMode MapMode { get; set; }
        public int Quality { get; set; }

        public int CropAreaCount { get { lock (slotLock) { return cropAreas.Count; } } }
        public int RemainingImagesEstimate { get { lock (slotLock) { return MemoryCapacity - memory.Count; } } }

        public ImageMemoryStatus ImageMemoryStatus
        {
            get
            {
                lock (slotLock)
                {
                    return memory.Count == 0 ? ImageMemoryStatus.Empty : memory.Count < MemoryCapacity ? ImageMemoryStatus.Ok : ImageMemoryStatus.Full;
                }
            }
        }

        public Image ImageData
        {
            get
            {
                VerifyOpen();
                if (imageData == null)
                {
                    throw new PosControlException("No image data.", ErrorCode.Illegal);
                }
                return imageData;
            }
        }

        public void ClearInputProperties()
        {
            VerifyOpen();
            imageData = null;
        }

        /// <summary>Waits for a check in the slot, at most timeout milliseconds (-1: forever).</summary>
        public void BeginInsertion(int timeout)
        {
            VerifyEnabled();
            lock (slotLock)
            {
                DeviceWait.Until(slotLock, () => slot.Count > 0, timeout, "No check was inserted.");
                inserting = true;
            }
        }

        /// <summary>Scans the check in the slot.</summary>
        public void EndInsertion()
        {
            VerifyEnabled();
            string path;
            lock (slotLock)
            {
                if (!inserting)
                {
                    throw new PosControlException("BeginInsertion was not called.", ErrorCode.Illegal);
                }
                inserting = false;
                path = slot.Dequeue();
            }
            try
            {
                scanned = Load(File.ReadAllBytes(path));
            }
            catch (Exception e)
            {
                throw new PosControlException("The check could not be scanned: " + e.Message, ErrorCode.Failure, e);
            }
            // DocumentWidth and DocumentHeight get the image size in pixels whatever MapMode is
            // set to; in UnifiedPOS these sizes are in MapMode units.
            DocumentWidth = scanned.Width;
            DocumentHeight = scanned.Height;
            WriteOutput("Scanned " + path + " " + scanned.Width + "x" + scanned.Height);
        }

        /// <summary>
        /// BeginRemoval only sets a flag and returns at once, ignoring timeout. In UnifiedPOS it
        /// waits for the check to be taken out and fails with a timeout error once the timeout
        /// passes.
        /// </summary>
        public void BeginRemoval(int timeout)
        {
            VerifyEnabled();
            removing = true;
        }

        public void EndRemoval()
        {
            VerifyEnabled();
            if (!removing)
            {
                throw new PosControlException("BeginRemoval was not called.", ErrorCode.Illegal);
            }
            removing = false;
            WriteOutput("Check removed");
        }

        public void DefineCropArea(int cropAreaId, int x, int y, int cx, int cy)
        {
            VerifyEnabled();
            lock (slotLock)
            {
                if (cropAreaId == -2)
                {
                    cropAreas.Clear();
                    return;
                }
                if (cropAreaId < 1 || cropAreaId > MaxCropAreas || cx <= 0 || cy <= 0)
                {
                    throw new PosControlException("Bad crop area.", ErrorCode.Illegal);
                }
                // The crop rectangle is stored and later applied as pixels whatever MapMode is set
                // to; in UnifiedPOS its coordinates are given in MapMode units.
                cropAreas[cropAreaId] = new Rectangle(x, y, cx, cy);
            }
        }

        /// <summary>Puts the scanned image, or the given crop area of it, into ImageData.</summary>
        public void RetrieveImage(int cropAreaId)
        {
            VerifyEnabled();
            Image image = Crop(cropAreaId);
            QueueData(0, () => imageData = image);
        }

        /// <summary>Keeps the scanned image, or a crop area of it, in memory under FileId, FileIndex and ImageTagData.</summary>
        public void StoreImage(int cropAreaId)
        {
            VerifyEnabled();
            Image image = Crop(cropAreaId);
            lock (slotLock)
            {
                if (memory.Count >= MemoryCapacity)
                {
                    throw new PosControlException("Image memory is full.", ErrorCode.Failure);
                }
                FileIndex = nextFileIndex++;
                memory.Add(new StoredImage { FileId = FileId, FileIndex = FileIndex, ImageTagData = ImageTagData, Image = image });
            }
        }

        public void RetrieveMemory(CheckImageLocate by)
        {
            VerifyEnabled();
            StoredImage stored;
            lock (slotLock)
            {
                stored = memory.FirstOrDefault(m => Matches(m, (CheckImageClear)((int)by + 1)));
            }
            if (stored == null)
            {
                throw new PosControlException("No stored image matches.", ErrorCode.NoExist);
            }
            QueueData(0, () =>
            {
                imageData = stored.Image;
                FileId = stored.FileId;
                FileIndex = stored.FileIndex;
                ImageTagData = stored.ImageTagData;
            });
        }

        public void ClearImage(CheckImageClear by)
        {
            VerifyEnabled();
            lock (slotLock)
            {
                memory.RemoveAll(m => Matches(m, by));
            }
        }

        private bool Matches(StoredImage stored, CheckImageClear by)
        {
            switch (by)
            {
                case CheckImageClear.All: return true;
                case CheckImageClear.FileId: return stored.FileId == FileId;
                case CheckImageClear.FileIndex: return stored.FileIndex == FileIndex;
                default: return stored.ImageTagData == ImageTagData;
            }
        }

        /// <summary>The scanned image, or a crop area of it, in ImageFormat.</summary>
        private Image Crop(int cropAreaId)
        {
            if (scanned == null)
            {
                throw new PosControlException("No check was scanned.", ErrorCode.Illegal);
            }
            Rectangle area;
            lock (slotLock)
            {
                if (cropAreaId == EntireImage)
                {
                    area = new Rectangle(0, 0, scanned.Width, scanned.Height);
                }
                else if (!cropAreas.TryGetValue(cropAreaId, out area))
                {
                    throw new PosControlException("Crop area " + cropAreaId + " is not defined.", ErrorCode.Illegal);
                }
            }
            ImageFormat format = ImageFormat == CheckImageFormats.Tiff ? System.Drawing.Imaging.ImageFormat.Tiff
                : ImageFormat == CheckImageFormats.Bmp ? System.Drawing.Imaging.ImageFormat.Bmp
                : ImageFormat == CheckImageFormats.Jpeg ? System.Drawing.Imaging.ImageFormat.Jpeg
                : ImageFormat == CheckImageFormats.Gif ? System.Drawing.Imaging.ImageFormat.Gif
                : scanned.RawFormat;
            if (cropAreaId == EntireImage && format.Equals(scanned.RawFormat))
            {
                return scanned;
            }
            using (Bitmap part = ((Bitmap)scanned).Clone(Rectangle.Intersect(area, new Rectangle(0, 0, scanned.Width, scanned.Height)), scanned.PixelFormat))
            using (MemoryStream encoded = new MemoryStream())
            {
                part.Save(encoded, format);
                return Load(encoded.ToArray());
            }
        }

        /// <summary>
        /// An image read from encoded bytes; it keeps its own stream, as GDI+ wants. Image.FromStream,
        /// unlike Mono's Bitmap(Stream), refuses bytes that are no image.
        /// </summary>
        private static Image Load(byte[] bytes)
        {
            return Image.FromStream(new MemoryStream(bytes));
        }

        protected override void OnInput(string line)
        {
            lock (slotLock)
            {
                slot.Enqueue(line.Trim());
                Monitor.PulseAll(slotLock);
            }
        }
    }
}
