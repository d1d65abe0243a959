/*
 * These types build the player's XML playlist from a list of advertisements. The Playlist
 * constructor validates the timings and media types, then splits the ads on ScreenSaver into two
 * Spot objects. Each Spot turns its ads into MediaFile entries. XmlSerializer writes the result as
 * a playlist element with spot children whose settings are attributes. The parameterless
 * constructors exist because XmlSerializer needs them to create the objects.
 */
using Middleware.DataModel.DTO.v3;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;

namespace DrasaRex.Client.Service.Library
{
    /// <summary>
    /// FlexMedia player playlist: a standard spot running the ads SWF with the carousel ads, and an overlay
    /// spot started by the idle trigger with the screensaver ads.
    /// </summary>
    [XmlRoot("playlist")]
    public class Playlist
    {
        /// <summary>
        /// XmlElement on a list writes each Spot as a repeated spot element directly under
        /// playlist, with no wrapping element. The initializer gives an empty list on every
        /// construction path.
        /// </summary>
        [XmlElement("spot")]
        public List<Spot> Spots { get; set; } = new List<Spot>();

        public Playlist()
        {
        }

        /// <summary>
        /// For example, arguments of 10 and 60 with four ads, one of them a screensaver ad, produce
        /// a standard spot with three media entries and an overlay spot with one, triggered after
        /// 60 idle seconds.
        /// </summary>
        public Playlist(string swf, int imageDurationSeconds, int screensaverTimeoutSeconds, List<AdvertisementDTO> advertisements)
        {
            // Both values are checked before any ad is looked at, so (0, 60) throws even for an
            // empty ad list.
            if (imageDurationSeconds <= 0 || screensaverTimeoutSeconds <= 0)
            {
                throw new AdConfigException($"Image duration ({imageDurationSeconds}s) and screensaver timeout ({screensaverTimeoutSeconds}s) must be positive.");
            }

            foreach (AdvertisementDTO ad in advertisements)
            {
                // The check is case-sensitive, so "Image/png" is rejected. Requiring an "image/"
                // or "video/" prefix also ensures that the MimeType.Split('/')[1] used in Spot
                // always finds a second part. A null MimeType is rejected here rather than failing
                // later.
                if (ad.MimeType == null || !(ad.MimeType.StartsWith("image/") || ad.MimeType.StartsWith("video/")))
                {
                    throw new AdConfigException($"Advertisement ID {ad.Id} ({ad.Title}) has media type \"{ad.MimeType}\", which the player cannot play.");
                }
            }

            // No trigger is passed (null), so this spot keeps the default Trigger with type None.
            // The filtered sequence is only evaluated when Spot's ToList runs.
            Spots.Add(new Spot(swf, PlaybackPositionType.Standard, FinishedActionType.Continue, null, imageDurationSeconds, advertisements.Where(a => !a.ScreenSaver)));
            // Both spots are added even when a filter matches no ads, which yields a spot with an
            // empty media list.
            Spots.Add(new Spot(swf, PlaybackPositionType.AsOverlay, FinishedActionType.PlayNextSpot,
                new Trigger() { Type = TriggerType.IdleEvent, ParamType = TriggerParamType.IdleSeconds, Value = screensaverTimeoutSeconds }, imageDurationSeconds, advertisements.Where(a => a.ScreenSaver)));
        }
    }

    /// <summary>
    /// Spot is one spot element of the playlist. Its constructor derives BackgroundAction from the
    /// position and converts each advertisement into a MediaFile.
    /// </summary>
    public class Spot
    {
        [XmlAttribute("type")]
        public SIType Type { get; set; }

        [XmlAttribute("swf")]
        public string Swf { get; set; }

        [XmlAttribute("position")]
        public PlaybackPositionType Position { get; set; }

        [XmlAttribute("backgroundAction")]
        public OverlayBackgroundPlaylistActionType BackgroundAction { get; set; }

        [XmlAttribute("finishedAction")]
        public FinishedActionType FinishedAction { get; set; }

        /// <summary>
        /// The default Trigger makes every spot serialize a trigger element, with type None unless
        /// a trigger is supplied.
        /// </summary>
        [XmlElement("trigger")]
        public Trigger Trigger { get; set; } = new Trigger();

        [XmlElement("media")]
        public List<MediaFile> MediaFiles { get; set; } = new List<MediaFile>();

        /// <summary>
        /// This parameterless constructor exists for XmlSerializer; it leaves the defaults set by
        /// the initializers.
        /// </summary>
        public Spot()
        {
        }

        public Spot(string swf, PlaybackPositionType position, FinishedActionType finishedAction, Trigger trigger, int imageDurationSeconds, IEnumerable<AdvertisementDTO> advertisements)
        {
            Swf = swf;
            Type = SIType.Advertisement;
            Position = position;
            // An overlay spot pauses the background playlist, while a standard spot lets it
            // continue.
            BackgroundAction = position == PlaybackPositionType.AsOverlay ? OverlayBackgroundPlaylistActionType.Pause : OverlayBackgroundPlaylistActionType.Continue;
            FinishedAction = finishedAction;
            // A null trigger keeps the default None trigger instead of leaving Trigger null.
            Trigger = trigger ?? Trigger;
            // The file name is DataFileGuid plus the MIME subtype: "video/mp4" gives ".mp4" with
            // duration 0, and "image/svg+xml" gives ".svg+xml" with imageDurationSeconds. ToList
            // materializes the list here, so later changes to the source ads do not affect it.
            MediaFiles = advertisements.Select(a => new MediaFile()
            {
                Operation = MediaFileOperationType.Add,
                AdvertisementId = a.Id,
                Title = a.Title,
                Filename = string.Format("{0}.{1}", a.DataFileGuid, a.MimeType.Split('/')[1]),
                DurationSeconds = a.MimeType.StartsWith("image/") ? imageDurationSeconds : 0,
                Fullscreen = a.Fullscreen
            }).ToList();
        }
    }

    /// <summary>
    /// Trigger is serialized as attributes. Type defaults to None, while ParamType and Value
    /// default to the zero value of their types.
    /// </summary>
    public class Trigger
    {
        [XmlAttribute("type")]
        public TriggerType Type { get; set; } = TriggerType.None;

        [XmlAttribute("paramType")]
        public TriggerParamType ParamType { get; set; }

        [XmlAttribute("value")]
        public int Value { get; set; }
    }

    /// <summary>
    /// MediaFile is one media element. Every entry built by Spot uses the Add operation.
    /// </summary>
    public class MediaFile
    {
        [XmlAttribute("operation")]
        public MediaFileOperationType Operation { get; set; }

        [XmlAttribute("id")]
        public int AdvertisementId { get; set; }

        [XmlAttribute("title")]
        public string Title { get; set; }

        [XmlAttribute("file")]
        public string Filename { get; set; }

        /// <summary>
        /// DurationSeconds is the display time for images, while video entries get 0 from the Spot
        /// constructor.
        /// </summary>
        [XmlAttribute("duration")]
        public int DurationSeconds { get; set; }

        [XmlAttribute("fullscreen")]
        public bool Fullscreen { get; set; }
    }
}
