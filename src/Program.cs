/*
 * Copies star ratings from the Windows Media Player library into iTunes. Run creates the iTunes
 * COM object, reads each WMP item's UserRating into a dictionary keyed by bare file name, then
 * walks the iTunes library and rates tracks whose file name matches. The dictionary must be filled
 * before ApplyRatingsToITunes runs, and a later WMP item with the same file name overwrites an
 * earlier one.
 */
using System;
using System.Collections.Generic;
using System.IO;
using iTunesLib;
using WMPLib;

namespace RatingMover {
  class Program {
    static void Main(string[] args) {
      try {
        Program p = new Program();
        p.Run(args);
      }
      catch (Exception ex) {
        System.Console.WriteLine("[Unhandled Exception]");
        System.Console.WriteLine(ex.ToString());
      }
    }

    /// <summary>
    /// Values are 1 to 5 stars, or 0 when the WMP rating matched no switch case.
    /// </summary>
    Dictionary<string, int> ratings = new Dictionary<string, int>();

    private void CacheRating(string fileName, int numStars) {
      ratings[fileName] = numStars;
    }

    private void ApplyRatingsToITunes() {
      var transfers = 0;
      for (int i = 0; i < iTunes.LibraryPlaylist.Tracks.Count; ++i) {
        // The iTunes track collection is indexed from 1, hence i + 1.
        var track = iTunes.LibraryPlaylist.Tracks[i + 1] as IITFileOrCDTrack;
        if (track == null) continue;

        string fileName = Path.GetFileName(track.Location);
        if (fileName != null && ratings.ContainsKey(fileName)) {
          int stars = ratings[fileName];
          // Only unrated iTunes tracks change; existing ratings are kept.
          if (track.Rating == 0) {
            System.Console.WriteLine("Applying " + stars + " star rating to " + fileName);
            ++transfers;
            // iTunes stores ratings as 0 to 100, so 4 stars becomes 80.
            track.Rating = stars * 20;
          }
        }
      }

      System.Console.WriteLine(string.Format("{0} ratings transferred!", transfers));
    }

    iTunesApp iTunes;
    void Run(string[] args) {
      iTunes = new iTunesAppClass();
      ReadRatingsFromWMP();
      ApplyRatingsToITunes();
    }

    void ReadRatingsFromWMP() {
      WindowsMediaPlayer wmp = new WindowsMediaPlayerClass();
      System.Console.WriteLine("Got WMP.");
      var allSongs = wmp.mediaCollection.getAll();
      for (var i = 0; i < allSongs.count; ++i) {
        var song = allSongs[i];
        var rating = song.getItemInfo("UserRating");
        if (rating != "0") {
          int value = 0;
          // Maps WMP's 1/25/50/75/99 scale to stars; for example, "75" gives 4.
          switch (rating) {
            case "1": value = 1; break;
            case "25": value = 2; break;
            case "50": value = 3; break;
            case "75": value = 4; break;
            case "99": value = 5; break;
          }

          // Handles both URL slashes and Windows backslashes; a sourceURL with neither is skipped.
          int lastSlash = song.sourceURL.LastIndexOfAny(new[] {'/', '\\'});
          if (lastSlash != -1) {
            var filename = song.sourceURL.Substring(lastSlash + 1);
            CacheRating(filename, value);
          }
        }
      }
    }
  }
}
