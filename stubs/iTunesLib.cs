// Stand-in for iTunes' COM library (iTunesLib): iTunes is a Windows program that does not run here.
// Its library is itunes.txt in the working folder, a track a line: Rating<TAB>Location.
// Setting a track's Rating writes the whole file back.
using System.Collections.Generic;
using System.IO;

namespace iTunesLib {
  public class iTunesApp {
    public IITLibraryPlaylist LibraryPlaylist = new IITLibraryPlaylist();
  }

  public class iTunesAppClass : iTunesApp {
    public iTunesAppClass() {
      var tracks = LibraryPlaylist.Tracks;
      foreach (var line in File.ReadAllLines("itunes.txt")) {
        tracks[tracks.Count + 1] = new IITFileOrCDTrack(LibraryPlaylist, line.Split('\t'));
      }
    }
  }

  public class IITLibraryPlaylist {
    // numbered from 1, as in iTunes
    public Dictionary<int, IITFileOrCDTrack> Tracks = new Dictionary<int, IITFileOrCDTrack>();
  }

  public class IITFileOrCDTrack {
    IITLibraryPlaylist library;
    int rating;
    public string Location;

    public IITFileOrCDTrack(IITLibraryPlaylist library, string[] fields) {
      this.library = library;
      rating = int.Parse(fields[0]);
      Location = fields[1];
    }

    public int Rating {
      get { return rating; }
      set {
        rating = value;
        var lines = new List<string>();
        for (int i = 1; i <= library.Tracks.Count; ++i) {
          lines.Add(library.Tracks[i].rating + "\t" + library.Tracks[i].Location);
        }
        File.WriteAllLines("itunes.txt", lines);
      }
    }
  }
}
