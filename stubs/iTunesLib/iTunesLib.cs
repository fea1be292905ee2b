// Stand-in for iTunes' COM type library (iTunesLib), which cannot run here. It holds only the
// members that iPodCleanUp calls, and reads its library from a tab-separated text file named by
// the environment variable ITUNES_LIBRARY, one track a line: source, kind, name, artist, album,
// track number, bit rate, run time, location. The source "Library" is the iTunes library; any
// other source is a connected iPod of that name. Kind "File" is a file track; any other word is a
// track that is not a file.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;

namespace iTunesLib
{
    public enum ITSourceKind
    {
        ITSourceKindLibrary,
        ITSourceKindIPod
    }

    public enum ITTrackKind
    {
        ITTrackKindFile,
        ITTrackKindURL
    }

    public class iTunesAppClass
    {
        private const string LibraryName = "Library";

        public string Version { get; private set; }
        public IITSourceCollection Sources { get; private set; }
        public IITPlaylist LibraryPlaylist { get; private set; }

        public iTunesAppClass()
        {
            Version = Environment.GetEnvironmentVariable("ITUNES_VERSION") ?? "12.0";
            Sources = new IITSourceCollection();
            IITSource library = Sources.Add(LibraryName, ITSourceKind.ITSourceKindLibrary);
            LibraryPlaylist = library.Playlists.get_ItemByName(LibraryName);

            string path = Environment.GetEnvironmentVariable("ITUNES_LIBRARY");
            if (path == null || !File.Exists(path))
            {
                return;
            }
            foreach (string line in File.ReadAllLines(path))
            {
                string[] fields = line.Split('\t');
                IITSource source = Sources.Find(fields[0]) ?? Sources.Add(fields[0], ITSourceKind.ITSourceKindIPod);
                IITTrack track;
                if (fields[1] == "File")
                {
                    track = new IITFileOrCDTrack(fields[8]);
                }
                else
                {
                    track = new IITTrack(ITTrackKind.ITTrackKindURL);
                }
                track.Name = fields[2];
                track.Artist = fields[3];
                track.Album = fields[4];
                track.TrackNumber = int.Parse(fields[5]);
                track.BitRate = int.Parse(fields[6]);
                track.Time = fields[7];
                source.Playlists.get_ItemByName(source.Name).Tracks.Add(track);
            }
        }
    }

    public class IITSourceCollection : IEnumerable
    {
        private readonly List<IITSource> sources = new List<IITSource>();

        internal IITSource Add(string name, ITSourceKind kind)
        {
            IITSource source = new IITSource(name, kind);
            sources.Add(source);
            return source;
        }

        internal IITSource Find(string name)
        {
            return sources.Find(s => s.Name == name);
        }

        public IEnumerator GetEnumerator()
        {
            return sources.GetEnumerator();
        }
    }

    public class IITSource
    {
        public string Name { get; private set; }
        public ITSourceKind Kind { get; private set; }
        // No real device stands behind a source here, so it holds no space.
        public double Capacity { get; private set; }
        public double FreeSpace { get; private set; }
        public IITPlaylistCollection Playlists { get; private set; }

        internal IITSource(string name, ITSourceKind kind)
        {
            Name = name;
            Kind = kind;
            Playlists = new IITPlaylistCollection(name);
        }
    }

    /// <summary>
    /// Each source holds one playlist, named like the source.
    /// </summary>
    public class IITPlaylistCollection
    {
        private readonly string name;
        private readonly IITPlaylist playlist = new IITPlaylist();

        internal IITPlaylistCollection(string name)
        {
            this.name = name;
        }

        public IITPlaylist get_ItemByName(string name)
        {
            return name == this.name ? playlist : null;
        }
    }

    public class IITPlaylist
    {
        public IITTrackCollection Tracks { get; private set; }

        internal IITPlaylist()
        {
            Tracks = new IITTrackCollection();
        }
    }

    /// <summary>
    /// Indexed from 1 to Count, as iTunes' collections are.
    /// </summary>
    public class IITTrackCollection
    {
        private readonly List<IITTrack> tracks = new List<IITTrack>();

        public int Count
        {
            get { return tracks.Count; }
        }

        public IITTrack this[int index]
        {
            get { return tracks[index - 1]; }
        }

        internal void Add(IITTrack track)
        {
            tracks.Add(track);
        }
    }

    public class IITTrack
    {
        public string Name { get; internal set; }
        public string Artist { get; internal set; }
        public string Album { get; internal set; }
        public int TrackNumber { get; internal set; }
        public int BitRate { get; internal set; }
        public string Time { get; internal set; }
        public ITTrackKind Kind { get; private set; }

        internal IITTrack(ITTrackKind kind)
        {
            Kind = kind;
        }
    }

    public class IITFileOrCDTrack : IITTrack
    {
        public string Location { get; private set; }

        internal IITFileOrCDTrack(string location) : base(ITTrackKind.ITTrackKindFile)
        {
            Location = location;
        }
    }
}
