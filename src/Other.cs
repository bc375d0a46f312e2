using System;
using System.Collections;
using System.Drawing;
using System.IO;
using System.Media;
using System.Reflection;
namespace Dbasic {
    /// <summary>
    /// The program's controls by name.
    /// </summary>
    public class CHtControls : Hashtable {
    }
    public class CCompareNumbers {
    }
    public interface IStream {
        void Close();
    }
    /// <summary>
    /// A file of fixed-size records, opened by the program and kept in htStreams.
    /// </summary>
    public class CStreamRandom : FileStream, IStream {
        public CStreamRandom(string path, FileMode mode, FileAccess access) : base(path, mode, access) {
        }
    }
    public class Other {
        /// <summary>
        /// Record N of a random file is the Nth run of 8 bytes, one double.
        /// </summary>
        const int RecordSize = 8;
        private b4p b4p;
        public Other(b4p b4p) {
            this.b4p = b4p;
        }
        public Bitmap GetBitmapFromResource(string name) {
            return new Bitmap(Assembly.GetExecutingAssembly().GetManifestResourceStream(name));
        }
        /// <summary>
        /// Loads an image file from the program's folder.
        /// </summary>
        public Bitmap GetBitmapFromString(string fileName) {
            return new Bitmap(Path.Combine(this.b4p.b4pdir, fileName));
        }
        /// <summary>
        /// A record past the end of the file, as in a new empty file, reads as 0.
        /// </summary>
        public double GetDouble(FileStream stream, int record) {
            stream.Position = (record - 1) * RecordSize;
            if (stream.Length < stream.Position + RecordSize) {
                return 0;
            }
            return new BinaryReader(stream).ReadDouble();
        }
        public void Put(FileStream stream, int record, double value) {
            stream.Position = (record - 1) * RecordSize;
            new BinaryWriter(stream).Write(value);
            stream.Flush();
        }
        /// <summary>
        /// Plays a .wav file without waiting for it to end. It is loaded first, so that a missing
        /// file is an error on Mono as it is on .NET.
        /// </summary>
        public void Sound(string path) {
            SoundPlayer player = new SoundPlayer(path);
            player.Load();
            player.Play();
        }
    }
}
