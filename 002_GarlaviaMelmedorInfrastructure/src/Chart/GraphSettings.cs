#region

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Composition;
using System.Linq;
using Garlavia.Melmedor.DataModel;
using Garlavia.Melmedor.Infrastructure.Services.ApplicationSettings;
using Microsoft.Practices.Prism.Logging;

#endregion

namespace Garlavia.Melmedor.Infrastructure.Chart
{
    /// <summary>
    /// MEF exports this class with a Shared creation policy, so a container creates one instance
    /// and hands that same instance to every importer. All consumers therefore see one Settings
    /// table and one set of property values, and a change made through any of them, for example a
    /// RestoreOriginalSettings call, raises PropertyChanged for every subscriber of that instance.
    /// The container builds it through the importing constructor, which loads, validates, saves and
    /// publishes every value before the part is handed out, so importers never receive an empty
    /// table.
    /// </summary>
    [Export]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class GraphSettings : INotifyPropertyChanged
    {
        #region Fields
        /// <summary>
        /// The string stored as the default for both the fill-brush entry and the line-style entry
        /// of every channel. Validation checks this one string against two different lookups,
        /// GraphBrush.GraphBrushes for fill brushes and LineStyle.LineStyles for line styles, and
        /// falls back to it in both cases. Changing the constant therefore changes both defaults at
        /// once. It is public, so code outside the class can compare a channel's stored value
        /// against it.
        /// </summary>
        public const string DefaultChannelFillBrush = "Solid";
        /// <summary>
        /// Seven colour names that GetDefaultChannelColor hands out in turn, wrapping back to the
        /// first after the last. Their order decides which default colour each channel entry gets,
        /// in the order the entries are built. Validation falls back to these names without
        /// checking them a second time, so whatever name is here is what a rejected channel colour
        /// becomes.
        /// </summary>
        private static readonly string[] DefaultColors = new[] { "Red", "Orange", "Yellow", "Green", "Blue", "Indigo", "Violet" };
        /// <summary>
        /// Position in DefaultColors of the next default colour. Because it is static it is shared
        /// by every instance and never reset. On the first build in a process the first colour
        /// entry built, PowerSupply's, gets index 0, Red, and MemoryBattery gets Orange. A second
        /// InitializeGraphSettings call continues from wherever the first one stopped, so the same
        /// channel can receive a different default colour on the second build.
        /// </summary>
        private static int _defaultColorIndex;
        /// <summary>
        /// Text form of a true flag in the settings store. Comparisons against it use string
        /// equality, which is ordinal and case-sensitive, so a stored "true" or "TRUE" does not
        /// match and validation replaces it with the default. UpdateSettings turns only this exact
        /// text into a true property value.
        /// </summary>
        public const string True = "True";
        /// <summary>
        /// Text form of a false flag. Together with True it is one of the only two texts a
        /// grid-line entry keeps after validation, and RetrieveSettings always writes one of the
        /// two back when it converts the grid-line properties to text.
        /// </summary>
        public const string False = "False";
        /// <summary>
        /// Backing field for TitleOption. It starts null and stays null until UpdateSettings
        /// assigns an option at the end of the constructor; if that lookup finds no match it also
        /// stays null, because assigning null to a null field returns before anything else runs.
        /// </summary>
        private GraphTitleOption _titleOption;
        /// <summary>
        /// Tracks whether the current title option's key is "Custom". The TitleOption setter keeps
        /// it in step after each option change, but the public IsCustomTitle setter can also change
        /// it directly.
        /// </summary>
        private bool _isCustomTitle;
        /// <summary>
        /// Free-text title used with the custom option. Its value comes from the GraphCustomTitle
        /// entry, which defaults to an empty string and is never validated, so any stored text,
        /// including an empty one, reaches this field unchanged.
        /// </summary>
        private string _customTitle;
        /// <summary>
        /// Backing field for SubtitleOption, null until UpdateSettings first finds the subtitle
        /// option by key at the end of the constructor.
        /// </summary>
        private GraphTitleOption _subtitleOption;
        /// <summary>
        /// Tracks whether the subtitle option's key is "Custom"; the SubtitleOption setter
        /// recomputes it each time the option changes.
        /// </summary>
        private bool _isCustomSubtitle;
        /// <summary>
        /// Free-text subtitle from the GraphCustomSubtitle entry, empty by default and never
        /// validated, so it holds whatever text the store had.
        /// </summary>
        private string _customSubtitle;
        /// <summary>
        /// Mirrors the GraphShowXAxisGridLines entry as a boolean. The entry defaults to True, so
        /// on a first run with an empty store this ends up true after UpdateSettings.
        /// </summary>
        private bool _showXAxisGridLines;
        /// <summary>
        /// Mirrors the GraphShowYAxisGridLines entry as a boolean, also true on a first run because
        /// that entry defaults to True.
        /// </summary>
        private bool _showYAxisGridLines;
        /// <summary>
        /// A colour object, not a name. UpdateSettings looks it up in Color.Colors by the name in
        /// GraphScatterPlotPointColor, and RetrieveSettings turns it back into a name by searching
        /// Color.AllColors for an equal colour.
        /// </summary>
        private Color _scatterPlotPointColor;

        #endregion Fields

        #region Properties

        /// <summary>
        /// The key-value store this class reads in LoadGraphApplicationSettings and writes in
        /// SaveApplicationSettings. The private setter means only the constructor assigns it, after
        /// rejecting null, so every method can use it without a null check. The keys written to it
        /// are exactly the keys of Settings, so renaming a key here changes which stored value is
        /// read.
        /// </summary>
        public IApplicationSettings ApplicationSettings { get; private set; }
        /// <summary>
        /// Table of every setting, keyed by its store key. The methods here index it with fixed
        /// keys such as "GraphTitleOption" and with the channel prefixes plus ChannelType names, so
        /// replacing it through the public setter with a table that lacks any of those keys makes
        /// ValidateGraphApplicationSettings, UpdateSettings or RetrieveSettings throw
        /// KeyNotFoundException. The GraphSetting objects in it are changed in place; only
        /// InitializeGraphSettings builds a new table.
        /// </summary>
        public IDictionary<string, GraphSetting> Settings { get; set; }
        /// <summary>
        /// Set by the constructor, which rejects a null logger, and protected so that derived types
        /// can reach it.
        /// </summary>
        protected ILoggerFacade Logger { get; set; }

        /// <summary>
        /// The selected title option. UpdateSettings finds it in
        /// GraphTitleOption.AllGraphTitleOptions by the key stored in GraphTitleOption, and
        /// RetrieveSettings writes its Key back, so it must be non-null whenever RetrieveSettings
        /// runs.
        /// </summary>
        public GraphTitleOption TitleOption
        {
            get { return _titleOption; }
            // A single assignment updates both this option and IsCustomTitle, so a binding that
            // shows or hides a custom title input follows the option without extra code.
            set
            {
                // An equal value returns before any event is raised. This is what lets
                // UpdateSettings assign every property each time it runs while raising
                // notifications only for options that actually changed. The comparison uses
                // GraphTitleOption's == operator.
                if (_titleOption == value)
                {
                    return;
                }

                // The field is written before the event so that handlers reading TitleOption
                // during the notification already see the new option.
                _titleOption = value;
                OnPropertyChanged("TitleOption");

                // Runs after the TitleOption event, so a TitleOption handler still sees the
                // previous IsCustomTitle. Example: moving from "SiteId" to "Custom" raises
                // TitleOption and then IsCustomTitle becoming true; moving from "SiteId" to
                // "Blank" raises only TitleOption, because IsCustomTitle stays false and its
                // setter returns early. value.Key is read here, so assigning null while a non-null
                // option is held throws NullReferenceException after the TitleOption event has
                // already fired.
                IsCustomTitle = value.Key == "Custom";
            }
        }

        /// <summary>
        /// True while the title option's key is "Custom". It is derived from TitleOption and has no
        /// entry in Settings, so it is never saved. A direct assignment holds only until the next
        /// TitleOption change recomputes it.
        /// </summary>
        public bool IsCustomTitle
        {
            get { return _isCustomTitle; }
            set
            {
                // Returning on an unchanged value means switching between two non-custom options
                // raises no IsCustomTitle event.
                if (_isCustomTitle == value)
                {
                    return;
                }

                // The field is updated before notifying, so handlers read the new flag.
                _isCustomTitle = value;
                OnPropertyChanged("IsCustomTitle");
            }
        }

        /// <summary>
        /// The custom title text. It is read from GraphCustomTitle by UpdateSettings and written
        /// back by RetrieveSettings. Any string is accepted, including null and empty. String ==
        /// compares contents, so assigning an equal string raises nothing, while moving from null
        /// to an empty string counts as a change and raises an event.
        /// </summary>
        public string CustomTitle
        {
            get { return _customTitle; }
            set
            {
                // Text equal to the current title, compared by content, returns without notifying.
                if (_customTitle == value)
                {
                    return;
                }

                // The new text is stored before the event so bound views read it during the
                // notification.
                _customTitle = value;
                OnPropertyChanged("CustomTitle");
            }
        }

        /// <summary>
        /// The selected subtitle option. UpdateSettings finds it by the key in GraphSubtitleOption,
        /// and RetrieveSettings writes its Key back, so it must be non-null when RetrieveSettings
        /// runs.
        /// </summary>
        public GraphTitleOption SubtitleOption
        {
            get { return _subtitleOption; }
            // Mirrors the TitleOption setter: the option and IsCustomSubtitle change together from
            // one assignment.
            set
            {
                // Compared with GraphTitleOption's == operator; an equal option returns here, so
                // repeated UpdateSettings calls stay silent for an unchanged subtitle.
                if (_subtitleOption == value)
                {
                    return;
                }

                // Stored first so that SubtitleOption handlers see the new option.
                _subtitleOption = value;
                OnPropertyChanged("SubtitleOption");

                // Evaluated after the SubtitleOption event, so handlers of that event still read
                // the old IsCustomSubtitle. Example: "Blank" to "Custom" raises SubtitleOption and
                // then IsCustomSubtitle becoming true; "Custom" to "Blank" raises both, with the
                // flag becoming false. Reading value.Key means a null value assigned over a
                // non-null option throws NullReferenceException here.
                IsCustomSubtitle = value.Key == "Custom";
            }
        }

        /// <summary>
        /// True while the subtitle option's key is "Custom". It is not stored in Settings, and the
        /// SubtitleOption setter overwrites any direct assignment the next time the option changes.
        /// </summary>
        public bool IsCustomSubtitle
        {
            get { return _isCustomSubtitle; }
            set
            {
                // No event when the flag is unchanged, for example when the subtitle moves between
                // two non-custom options.
                if (_isCustomSubtitle == value)
                {
                    return;
                }

                // The flag is written before notifying so handlers read the new state.
                _isCustomSubtitle = value;
                OnPropertyChanged("IsCustomSubtitle");
            }
        }

        /// <summary>
        /// The custom subtitle text, read from GraphCustomSubtitle and written back by
        /// RetrieveSettings. It is never validated, so null, empty or any other text is kept as
        /// given.
        /// </summary>
        public string CustomSubtitle
        {
            get { return _customSubtitle; }
            set
            {
                // Content comparison: assigning the same text again raises no event, but null and
                // an empty string count as different.
                if (_customSubtitle == value)
                {
                    return;
                }

                // Stored before the notification so bindings refresh with the new text.
                _customSubtitle = value;
                OnPropertyChanged("CustomSubtitle");
            }
        }

        /// <summary>
        /// Whether the X axis shows grid lines. UpdateSettings sets it to true only for the exact
        /// text "True", and RetrieveSettings writes "True" or "False" back, so the entry keeps one
        /// of the two texts validation accepts.
        /// </summary>
        public bool ShowXAxisGridLines
        {
            get { return _showXAxisGridLines; }
            set
            {
                // An unchanged flag returns without an event, so UpdateSettings can assign it
                // every time.
                if (_showXAxisGridLines == value)
                {
                    return;
                }

                // Written before the event so handlers see the new flag.
                _showXAxisGridLines = value;
                OnPropertyChanged("ShowXAxisGridLines");
            }
        }

        /// <summary>
        /// Whether the Y axis shows grid lines, handled the same way as the X axis: true only for
        /// the exact text "True", written back as "True" or "False".
        /// </summary>
        public bool ShowYAxisGridLines
        {
            get { return _showYAxisGridLines; }
            set
            {
                // An unchanged flag returns without notifying.
                if (_showYAxisGridLines == value)
                {
                    return;
                }

                // The new flag is stored before the event is raised.
                _showYAxisGridLines = value;
                OnPropertyChanged("ShowYAxisGridLines");
            }
        }

        /// <summary>
        /// Colour of scatter plot points. UpdateSettings looks it up by name in Color.Colors;
        /// RetrieveSettings turns it back into a name by searching Color.AllColors and stores
        /// "Black" when no colour there compares equal, so a colour object that is not in that list
        /// is saved as "Black".
        /// </summary>
        public Color ScatterPlotPointColor
        {
            get { return _scatterPlotPointColor; }
            set
            {
                // Compared with Color's == operator; an equal colour returns without raising an
                // event.
                if (_scatterPlotPointColor == value)
                {
                    return;
                }

                // The colour is stored before notifying so handlers read the new value.
                _scatterPlotPointColor = value;
                OnPropertyChanged("ScatterPlotPointColor");
            }
        }
        #endregion Properties

        #region PropertyChanged

        /// <summary>
        /// Raised synchronously from the property setters, and only when a value actually changes.
        /// The property name is passed as a literal string, so renaming a property without updating
        /// its string leaves bindings to it without notifications.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        #endregion PropertyChanged

        #region Methods

        /// <summary>
        /// The container calls this with its logger and application settings store. Both arguments
        /// are checked before any state is set, so a null argument throws before a table exists.
        /// After the checks, the five calls must stay in their order, because each one uses what
        /// the one before it produced: the table, then current values, then validated values, then
        /// saved originals, then the properties.
        /// </summary>
        [ImportingConstructor]
        public GraphSettings(ILoggerFacade logger, IApplicationSettings applicationSettings)
        {
            // A null logger throws ArgumentNullException naming the parameter, before the store is
            // checked.
            if (logger == null)
            {
                throw new ArgumentNullException("logger");
            }

            // A null store throws the same way; checking here keeps every later store access free
            // of null checks.
            if (applicationSettings == null)
            {
                throw new ArgumentNullException("applicationSettings");
            }

            // Stored before the pipeline runs.
            Logger = logger;
            // Must be set before LoadGraphApplicationSettings, which reads every key from it.
            ApplicationSettings = applicationSettings;

            // Builds the table with a default for every key; every later step indexes into it and
            // would throw without it.
            InitializeGraphSettings();
            // Gives every entry a current value, either the stored one or its default, so
            // validation has something to test for every key.
            LoadGraphApplicationSettings();
            // Must run before UpdateSettings. UpdateSettings uses Find on the option keys and
            // reads the scatter colour with Color.Colors[...] without any check, so an unknown
            // title key would make Find return null and leave the option unset, and an unknown
            // colour name would fail the lookup.
            ValidateGraphApplicationSettings();
            // Writes the validated values to the store and calls SaveSettings only if some value
            // differs from what was read, for example on a first run where the store had nothing
            // for the keys, or when validation replaced a value. It then records the current
            // values as originals, so RestoreOriginalSettings later returns to this validated
            // state.
            SaveApplicationSettings();
            // Runs last so the properties receive validated values; each property that moves off
            // its initial field value raises PropertyChanged.
            UpdateSettings();
        }

        /// <summary>
        /// Public, so it can be called again after construction. It touches neither the properties
        /// nor the store, and every new entry starts with null CurrentValue and OriginalValue until
        /// LoadGraphApplicationSettings fills them. A caller still holding a GraphSetting taken
        /// from the previous table keeps changing an object that is no longer in Settings. Each
        /// call draws another run of colours from the static counter.
        /// </summary>
        public void InitializeGraphSettings()
        {
            // Each call builds a new dictionary and drops every value held in the previous one, so
            // LoadGraphApplicationSettings must run again before the entries are used. The
            // collection initializer adds entries one at a time, so a repeated key throws
            // ArgumentException here. Channel keys are a prefix plus the ChannelType member name.
            // ValidateGraphApplicationSettings looks up all three prefixes for every ChannelType
            // from PowerSupply upward. A member in that range without entries in the list below
            // gets default ones after it.
            // Renaming a member changes its key, so a value saved under the old name is no longer
            // read. Colour defaults come from GetDefaultChannelColor in the order the entries
            // appear, so inserting or moving one shifts the default colour of every later channel.
            // Every default is non-null, and the load, validation and lookups that follow rely on
            // that.
            Settings = new Dictionary<string, GraphSetting>
                           {
                               // Graph Default Channel Fill Brush 
                               {
                                   "GraphDefaultChannelFillBrush" + ChannelType.PowerSupply,
                                   new GraphSetting { DefaultValue = DefaultChannelFillBrush }
                               },
                               {
                                   "GraphDefaultChannelFillBrush" + ChannelType.MemoryBattery,
                                   new GraphSetting { DefaultValue = DefaultChannelFillBrush }
                               },
                               {
                                   "GraphDefaultChannelFillBrush" + ChannelType.ModemSignalStrength,
                                   new GraphSetting { DefaultValue = DefaultChannelFillBrush }
                               },
                               {
                                   "GraphDefaultChannelFillBrush" + ChannelType.ModemSignalQuality,
                                   new GraphSetting { DefaultValue = DefaultChannelFillBrush }
                               },
                               {
                                   "GraphDefaultChannelFillBrush" + ChannelType.Level1,
                                   new GraphSetting { DefaultValue = DefaultChannelFillBrush }
                               },
                               {
                                   "GraphDefaultChannelFillBrush" + ChannelType.Level2,
                                   new GraphSetting { DefaultValue = DefaultChannelFillBrush }
                               },
                               {
                                   "GraphDefaultChannelFillBrush" + ChannelType.Level3,
                                   new GraphSetting { DefaultValue = DefaultChannelFillBrush }
                               },
                               {
                                   "GraphDefaultChannelFillBrush" + ChannelType.Level4,
                                   new GraphSetting { DefaultValue = DefaultChannelFillBrush }
                               },
                               {
                                   "GraphDefaultChannelFillBrush" + ChannelType.Velocity1,
                                   new GraphSetting { DefaultValue = DefaultChannelFillBrush }
                               },
                               {
                                   "GraphDefaultChannelFillBrush" + ChannelType.Velocity2,
                                   new GraphSetting { DefaultValue = DefaultChannelFillBrush }
                               },
                               {
                                   "GraphDefaultChannelFillBrush" + ChannelType.Velocity3,
                                   new GraphSetting { DefaultValue = DefaultChannelFillBrush }
                               },
                               {
                                   "GraphDefaultChannelFillBrush" + ChannelType.Velocity4,
                                   new GraphSetting { DefaultValue = DefaultChannelFillBrush }
                               },
                               {
                                   "GraphDefaultChannelFillBrush" + ChannelType.Flow1,
                                   new GraphSetting { DefaultValue = DefaultChannelFillBrush }
                               },
                               {
                                   "GraphDefaultChannelFillBrush" + ChannelType.Flow2,
                                   new GraphSetting { DefaultValue = DefaultChannelFillBrush }
                               },
                               {
                                   "GraphDefaultChannelFillBrush" + ChannelType.Flow3,
                                   new GraphSetting { DefaultValue = DefaultChannelFillBrush }
                               },
                               {
                                   "GraphDefaultChannelFillBrush" + ChannelType.Flow4,
                                   new GraphSetting { DefaultValue = DefaultChannelFillBrush }
                               },
                               {
                                   "GraphDefaultChannelFillBrush" + ChannelType.Temperature1,
                                   new GraphSetting { DefaultValue = DefaultChannelFillBrush }
                               },
                               {
                                   "GraphDefaultChannelFillBrush" + ChannelType.Temperature2,
                                   new GraphSetting { DefaultValue = DefaultChannelFillBrush }
                               },
                               {
                                   "GraphDefaultChannelFillBrush" + ChannelType.Temperature3,
                                   new GraphSetting { DefaultValue = DefaultChannelFillBrush }
                               },
                               {
                                   "GraphDefaultChannelFillBrush" + ChannelType.Temperature4,
                                   new GraphSetting { DefaultValue = DefaultChannelFillBrush }
                               },
                               {
                                   "GraphDefaultChannelFillBrush" + ChannelType.SurchargeLevel1,
                                   new GraphSetting { DefaultValue = DefaultChannelFillBrush }
                               },
                               {
                                   "GraphDefaultChannelFillBrush" + ChannelType.SurchargeLevel2,
                                   new GraphSetting { DefaultValue = DefaultChannelFillBrush }
                               },
                               {
                                   "GraphDefaultChannelFillBrush" + ChannelType.SurchargeLevel3,
                                   new GraphSetting { DefaultValue = DefaultChannelFillBrush }
                               },
                               {
                                   "GraphDefaultChannelFillBrush" + ChannelType.SurchargeLevel4,
                                   new GraphSetting { DefaultValue = DefaultChannelFillBrush }
                               },
                               {
                                   "GraphDefaultChannelFillBrush" + ChannelType.SurchargeVelocity1,
                                   new GraphSetting { DefaultValue = DefaultChannelFillBrush }
                               },
                               {
                                   "GraphDefaultChannelFillBrush" + ChannelType.SurchargeVelocity2,
                                   new GraphSetting { DefaultValue = DefaultChannelFillBrush }
                               },
                               {
                                   "GraphDefaultChannelFillBrush" + ChannelType.SurchargeVelocity3,
                                   new GraphSetting { DefaultValue = DefaultChannelFillBrush }
                               },
                               {
                                   "GraphDefaultChannelFillBrush" + ChannelType.SurchargeVelocity4,
                                   new GraphSetting { DefaultValue = DefaultChannelFillBrush }
                               },
                               {
                                   "GraphDefaultChannelFillBrush" + ChannelType.SurfaceVelocity1,
                                   new GraphSetting { DefaultValue = DefaultChannelFillBrush }
                               },
                               {
                                   "GraphDefaultChannelFillBrush" + ChannelType.SurfaceVelocity2,
                                   new GraphSetting { DefaultValue = DefaultChannelFillBrush }
                               },
                               {
                                   "GraphDefaultChannelFillBrush" + ChannelType.SurfaceVelocity3,
                                   new GraphSetting { DefaultValue = DefaultChannelFillBrush }
                               },
                               {
                                   "GraphDefaultChannelFillBrush" + ChannelType.SurfaceVelocity4,
                                   new GraphSetting { DefaultValue = DefaultChannelFillBrush }
                               },
                               {
                                   "GraphDefaultChannelFillBrush" + ChannelType.MeanVelocity1,
                                   new GraphSetting { DefaultValue = DefaultChannelFillBrush }
                               },
                               {
                                   "GraphDefaultChannelFillBrush" + ChannelType.MeanVelocity2,
                                   new GraphSetting { DefaultValue = DefaultChannelFillBrush }
                               },
                               {
                                   "GraphDefaultChannelFillBrush" + ChannelType.MeanVelocity3,
                                   new GraphSetting { DefaultValue = DefaultChannelFillBrush }
                               },
                               {
                                   "GraphDefaultChannelFillBrush" + ChannelType.MeanVelocity4,
                                   new GraphSetting { DefaultValue = DefaultChannelFillBrush }
                               },
                               {
                                   "GraphDefaultChannelFillBrush" + ChannelType.Conductivity1,
                                   new GraphSetting { DefaultValue = DefaultChannelFillBrush }
                               },
                               {
                                   "GraphDefaultChannelFillBrush" + ChannelType.Conductivity2,
                                   new GraphSetting { DefaultValue = DefaultChannelFillBrush }
                               },
                               {
                                   "GraphDefaultChannelFillBrush" + ChannelType.Conductivity3,
                                   new GraphSetting { DefaultValue = DefaultChannelFillBrush }
                               },
                               {
                                   "GraphDefaultChannelFillBrush" + ChannelType.Conductivity4,
                                   new GraphSetting { DefaultValue = DefaultChannelFillBrush }
                               },
                               {
                                   "GraphDefaultChannelFillBrush" + ChannelType.Distance1,
                                   new GraphSetting { DefaultValue = DefaultChannelFillBrush }
                               },
                               {
                                   "GraphDefaultChannelFillBrush" + ChannelType.Distance2,
                                   new GraphSetting { DefaultValue = DefaultChannelFillBrush }
                               },
                               {
                                   "GraphDefaultChannelFillBrush" + ChannelType.Distance3,
                                   new GraphSetting { DefaultValue = DefaultChannelFillBrush }
                               },
                               {
                                   "GraphDefaultChannelFillBrush" + ChannelType.Distance4,
                                   new GraphSetting { DefaultValue = DefaultChannelFillBrush }
                               },
                               {
                                   "GraphDefaultChannelFillBrush" + ChannelType.MinimumDistance1,
                                   new GraphSetting { DefaultValue = DefaultChannelFillBrush }
                               },
                               {
                                   "GraphDefaultChannelFillBrush" + ChannelType.MinimumDistance2,
                                   new GraphSetting { DefaultValue = DefaultChannelFillBrush }
                               },
                               {
                                   "GraphDefaultChannelFillBrush" + ChannelType.MinimumDistance3,
                                   new GraphSetting { DefaultValue = DefaultChannelFillBrush }
                               },
                               {
                                   "GraphDefaultChannelFillBrush" + ChannelType.MinimumDistance4,
                                   new GraphSetting { DefaultValue = DefaultChannelFillBrush }
                               },
                               {
                                   "GraphDefaultChannelFillBrush" + ChannelType.MaximumDistance1,
                                   new GraphSetting { DefaultValue = DefaultChannelFillBrush }
                               },
                               {
                                   "GraphDefaultChannelFillBrush" + ChannelType.MaximumDistance2,
                                   new GraphSetting { DefaultValue = DefaultChannelFillBrush }
                               },
                               {
                                   "GraphDefaultChannelFillBrush" + ChannelType.MaximumDistance3,
                                   new GraphSetting { DefaultValue = DefaultChannelFillBrush }
                               },
                               {
                                   "GraphDefaultChannelFillBrush" + ChannelType.MaximumDistance4,
                                   new GraphSetting { DefaultValue = DefaultChannelFillBrush }
                               },
                               {
                                   "GraphDefaultChannelFillBrush" + ChannelType.DistanceReadingCount1,
                                   new GraphSetting { DefaultValue = DefaultChannelFillBrush }
                               },
                               {
                                   "GraphDefaultChannelFillBrush" + ChannelType.DistanceReadingCount2,
                                   new GraphSetting { DefaultValue = DefaultChannelFillBrush }
                               },
                               {
                                   "GraphDefaultChannelFillBrush" + ChannelType.DistanceReadingCount3,
                                   new GraphSetting { DefaultValue = DefaultChannelFillBrush }
                               },
                               {
                                   "GraphDefaultChannelFillBrush" + ChannelType.DistanceReadingCount4,
                                   new GraphSetting { DefaultValue = DefaultChannelFillBrush }
                               },
                               {
                                   "GraphDefaultChannelFillBrush" + ChannelType.NOS1,
                                   new GraphSetting { DefaultValue = DefaultChannelFillBrush }
                               },
                               {
                                   "GraphDefaultChannelFillBrush" + ChannelType.NOS2,
                                   new GraphSetting { DefaultValue = DefaultChannelFillBrush }
                               },
                               {
                                   "GraphDefaultChannelFillBrush" + ChannelType.NOS3,
                                   new GraphSetting { DefaultValue = DefaultChannelFillBrush }
                               },
                               {
                                   "GraphDefaultChannelFillBrush" + ChannelType.NOS4,
                                   new GraphSetting { DefaultValue = DefaultChannelFillBrush }
                               },
                               {
                                   "GraphDefaultChannelFillBrush" + ChannelType.PMR1,
                                   new GraphSetting { DefaultValue = DefaultChannelFillBrush }
                               },
                               {
                                   "GraphDefaultChannelFillBrush" + ChannelType.PMR2,
                                   new GraphSetting { DefaultValue = DefaultChannelFillBrush }
                               },
                               {
                                   "GraphDefaultChannelFillBrush" + ChannelType.PMR3,
                                   new GraphSetting { DefaultValue = DefaultChannelFillBrush }
                               },
                               {
                                   "GraphDefaultChannelFillBrush" + ChannelType.PMR4,
                                   new GraphSetting { DefaultValue = DefaultChannelFillBrush }
                               },
                               {
                                   "GraphDefaultChannelFillBrush" + ChannelType.Rain1,
                                   new GraphSetting { DefaultValue = DefaultChannelFillBrush }
                               },
                               {
                                   "GraphDefaultChannelFillBrush" + ChannelType.Rain2,
                                   new GraphSetting { DefaultValue = DefaultChannelFillBrush }
                               },
                               {
                                   "GraphDefaultChannelFillBrush" + ChannelType.Rain3,
                                   new GraphSetting { DefaultValue = DefaultChannelFillBrush }
                               },
                               {
                                   "GraphDefaultChannelFillBrush" + ChannelType.Rain4,
                                   new GraphSetting { DefaultValue = DefaultChannelFillBrush }
                               },
                               {
                                   "GraphDefaultChannelFillBrush" + ChannelType.PH1,
                                   new GraphSetting { DefaultValue = DefaultChannelFillBrush }
                               },
                               {
                                   "GraphDefaultChannelFillBrush" + ChannelType.PH2,
                                   new GraphSetting { DefaultValue = DefaultChannelFillBrush }
                               },
                               {
                                   "GraphDefaultChannelFillBrush" + ChannelType.PH3,
                                   new GraphSetting { DefaultValue = DefaultChannelFillBrush }
                               },
                               {
                                   "GraphDefaultChannelFillBrush" + ChannelType.PH4,
                                   new GraphSetting { DefaultValue = DefaultChannelFillBrush }
                               },
                               {
                                   "GraphDefaultChannelFillBrush" + ChannelType.ProcessTemperature,
                                   new GraphSetting { DefaultValue = DefaultChannelFillBrush }
                               },
                               {
                                   "GraphDefaultChannelFillBrush" + ChannelType.Input1,
                                   new GraphSetting { DefaultValue = DefaultChannelFillBrush }
                               },
                               {
                                   "GraphDefaultChannelFillBrush" + ChannelType.Input2,
                                   new GraphSetting { DefaultValue = DefaultChannelFillBrush }
                               },
                               {
                                   "GraphDefaultChannelFillBrush" + ChannelType.Input3,
                                   new GraphSetting { DefaultValue = DefaultChannelFillBrush }
                               },
                               {
                                   "GraphDefaultChannelFillBrush" + ChannelType.Input4,
                                   new GraphSetting { DefaultValue = DefaultChannelFillBrush }
                               },
                               {
                                   "GraphDefaultChannelFillBrush" + ChannelType.Input5,
                                   new GraphSetting { DefaultValue = DefaultChannelFillBrush }
                               },
                               {
                                   "GraphDefaultChannelFillBrush" + ChannelType.Input6,
                                   new GraphSetting { DefaultValue = DefaultChannelFillBrush }
                               },
                               {
                                   "GraphDefaultChannelFillBrush" + ChannelType.Input7,
                                   new GraphSetting { DefaultValue = DefaultChannelFillBrush }
                               },
                               {
                                   "GraphDefaultChannelFillBrush" + ChannelType.OxidationReductionPotential,
                                   new GraphSetting { DefaultValue = DefaultChannelFillBrush }
                               },
                               {
                                   "GraphDefaultChannelFillBrush" + ChannelType.RefrigeratorTemperature,
                                   new GraphSetting { DefaultValue = DefaultChannelFillBrush }
                               },
                               {
                                   "GraphDefaultChannelFillBrush" + ChannelType.DissolvedOxygen,
                                   new GraphSetting { DefaultValue = DefaultChannelFillBrush }
                               },
                               {
                                   "GraphDefaultChannelFillBrush" + ChannelType.DissolvedOxygenTemperature,
                                   new GraphSetting { DefaultValue = DefaultChannelFillBrush }
                               },
                               {
                                   "GraphDefaultChannelFillBrush" + ChannelType.ConductivityTemperature,
                                   new GraphSetting { DefaultValue = DefaultChannelFillBrush }
                               },
                               {
                                   "GraphDefaultChannelFillBrush" + ChannelType.Gain1,
                                   new GraphSetting { DefaultValue = DefaultChannelFillBrush }
                               },
                               {
                                   "GraphDefaultChannelFillBrush" + ChannelType.Gain2,
                                   new GraphSetting { DefaultValue = DefaultChannelFillBrush }
                               },
                               {
                                   "GraphDefaultChannelFillBrush" + ChannelType.Gain3,
                                   new GraphSetting { DefaultValue = DefaultChannelFillBrush }
                               },
                               {
                                   "GraphDefaultChannelFillBrush" + ChannelType.Gain4,
                                   new GraphSetting { DefaultValue = DefaultChannelFillBrush }
                               },
                               {
                                   "GraphDefaultChannelFillBrush" + ChannelType.MeasurementFlag1,
                                   new GraphSetting { DefaultValue = DefaultChannelFillBrush }
                               },
                               {
                                   "GraphDefaultChannelFillBrush" + ChannelType.MeasurementFlag2,
                                   new GraphSetting { DefaultValue = DefaultChannelFillBrush }
                               },
                               {
                                   "GraphDefaultChannelFillBrush" + ChannelType.MeasurementFlag3,
                                   new GraphSetting { DefaultValue = DefaultChannelFillBrush }
                               },
                               {
                                   "GraphDefaultChannelFillBrush" + ChannelType.MeasurementFlag4,
                                   new GraphSetting { DefaultValue = DefaultChannelFillBrush }
                               },
                               {
                                   "GraphDefaultChannelFillBrush" + ChannelType.PointVelocity1,
                                   new GraphSetting { DefaultValue = DefaultChannelFillBrush }
                               },
                               {
                                   "GraphDefaultChannelFillBrush" + ChannelType.PointVelocity2,
                                   new GraphSetting { DefaultValue = DefaultChannelFillBrush }
                               },
                               {
                                   "GraphDefaultChannelFillBrush" + ChannelType.PointVelocity3,
                                   new GraphSetting { DefaultValue = DefaultChannelFillBrush }
                               },
                               {
                                   "GraphDefaultChannelFillBrush" + ChannelType.PointVelocity4,
                                   new GraphSetting { DefaultValue = DefaultChannelFillBrush }
                               },
                               {
                                   "GraphDefaultChannelFillBrush" + ChannelType.RawLevel1,
                                   new GraphSetting { DefaultValue = DefaultChannelFillBrush }
                               },
                               {
                                   "GraphDefaultChannelFillBrush" + ChannelType.RawLevel2,
                                   new GraphSetting { DefaultValue = DefaultChannelFillBrush }
                               },
                               {
                                   "GraphDefaultChannelFillBrush" + ChannelType.RawLevel3,
                                   new GraphSetting { DefaultValue = DefaultChannelFillBrush }
                               },
                               {
                                   "GraphDefaultChannelFillBrush" + ChannelType.RawLevel4,
                                   new GraphSetting { DefaultValue = DefaultChannelFillBrush }
                               },
                               {
                                   "GraphDefaultChannelFillBrush" + ChannelType.PHOrp1,
                                   new GraphSetting { DefaultValue = DefaultChannelFillBrush }
                               },
                               {
                                   "GraphDefaultChannelFillBrush" + ChannelType.PHOrp2,
                                   new GraphSetting { DefaultValue = DefaultChannelFillBrush }
                               },
                               {
                                   "GraphDefaultChannelFillBrush" + ChannelType.PHOrp3,
                                   new GraphSetting { DefaultValue = DefaultChannelFillBrush }
                               },
                               {
                                   "GraphDefaultChannelFillBrush" + ChannelType.PHOrp4,
                                   new GraphSetting { DefaultValue = DefaultChannelFillBrush }
                               },
                               {
                                   "GraphDefaultChannelFillBrush" + ChannelType.InputChannelA1,
                                   new GraphSetting { DefaultValue = DefaultChannelFillBrush }
                               },
                               {
                                   "GraphDefaultChannelFillBrush" + ChannelType.InputChannelA2,
                                   new GraphSetting { DefaultValue = DefaultChannelFillBrush }
                               },
                               {
                                   "GraphDefaultChannelFillBrush" + ChannelType.InputChannelA3,
                                   new GraphSetting { DefaultValue = DefaultChannelFillBrush }
                               },
                               {
                                   "GraphDefaultChannelFillBrush" + ChannelType.InputChannelA4,
                                   new GraphSetting { DefaultValue = DefaultChannelFillBrush }
                               },
                               {
                                   "GraphDefaultChannelFillBrush" + ChannelType.InputChannelB1,
                                   new GraphSetting { DefaultValue = DefaultChannelFillBrush }
                               },
                               {
                                   "GraphDefaultChannelFillBrush" + ChannelType.InputChannelB2,
                                   new GraphSetting { DefaultValue = DefaultChannelFillBrush }
                               },
                               {
                                   "GraphDefaultChannelFillBrush" + ChannelType.InputChannelB3,
                                   new GraphSetting { DefaultValue = DefaultChannelFillBrush }
                               },
                               {
                                   "GraphDefaultChannelFillBrush" + ChannelType.InputChannelB4,
                                   new GraphSetting { DefaultValue = DefaultChannelFillBrush }
                               },
                               {
                                   "GraphDefaultChannelFillBrush" + ChannelType.InputChannelC1,
                                   new GraphSetting { DefaultValue = DefaultChannelFillBrush }
                               },
                               {
                                   "GraphDefaultChannelFillBrush" + ChannelType.InputChannelC2,
                                   new GraphSetting { DefaultValue = DefaultChannelFillBrush }
                               },
                               {
                                   "GraphDefaultChannelFillBrush" + ChannelType.InputChannelC3,
                                   new GraphSetting { DefaultValue = DefaultChannelFillBrush }
                               },
                               {
                                   "GraphDefaultChannelFillBrush" + ChannelType.InputChannelC4,
                                   new GraphSetting { DefaultValue = DefaultChannelFillBrush }
                               },
                               {
                                   "GraphDefaultChannelFillBrush" + ChannelType.InputChannelD1,
                                   new GraphSetting { DefaultValue = DefaultChannelFillBrush }
                               },
                               {
                                   "GraphDefaultChannelFillBrush" + ChannelType.InputChannelD2,
                                   new GraphSetting { DefaultValue = DefaultChannelFillBrush }
                               },
                               {
                                   "GraphDefaultChannelFillBrush" + ChannelType.InputChannelD3,
                                   new GraphSetting { DefaultValue = DefaultChannelFillBrush }
                               },
                               {
                                   "GraphDefaultChannelFillBrush" + ChannelType.InputChannelD4,
                                   new GraphSetting { DefaultValue = DefaultChannelFillBrush }
                               },
                               {
                                   "GraphDefaultChannelFillBrush" + ChannelType.InputChannelE1,
                                   new GraphSetting { DefaultValue = DefaultChannelFillBrush }
                               },
                               {
                                   "GraphDefaultChannelFillBrush" + ChannelType.InputChannelE2,
                                   new GraphSetting { DefaultValue = DefaultChannelFillBrush }
                               },
                               {
                                   "GraphDefaultChannelFillBrush" + ChannelType.InputChannelE3,
                                   new GraphSetting { DefaultValue = DefaultChannelFillBrush }
                               },
                               {
                                   "GraphDefaultChannelFillBrush" + ChannelType.InputChannelE4,
                                   new GraphSetting { DefaultValue = DefaultChannelFillBrush }
                               },
                               {
                                   "GraphDefaultChannelFillBrush" + ChannelType.InputChannelF1,
                                   new GraphSetting { DefaultValue = DefaultChannelFillBrush }
                               },
                               {
                                   "GraphDefaultChannelFillBrush" + ChannelType.InputChannelF2,
                                   new GraphSetting { DefaultValue = DefaultChannelFillBrush }
                               },
                               {
                                   "GraphDefaultChannelFillBrush" + ChannelType.InputChannelF3,
                                   new GraphSetting { DefaultValue = DefaultChannelFillBrush }
                               },
                               {
                                   "GraphDefaultChannelFillBrush" + ChannelType.InputChannelF4,
                                   new GraphSetting { DefaultValue = DefaultChannelFillBrush }
                               },
                               {
                                   "GraphDefaultChannelFillBrush" + ChannelType.InputChannelG1,
                                   new GraphSetting { DefaultValue = DefaultChannelFillBrush }
                               },
                               {
                                   "GraphDefaultChannelFillBrush" + ChannelType.InputChannelG2,
                                   new GraphSetting { DefaultValue = DefaultChannelFillBrush }
                               },
                               {
                                   "GraphDefaultChannelFillBrush" + ChannelType.InputChannelG3,
                                   new GraphSetting { DefaultValue = DefaultChannelFillBrush }
                               },
                               {
                                   "GraphDefaultChannelFillBrush" + ChannelType.InputChannelG4,
                                   new GraphSetting { DefaultValue = DefaultChannelFillBrush }
                               },
                               {
                                   "GraphDefaultChannelFillBrush" + ChannelType.Power9xx1,
                                   new GraphSetting { DefaultValue = DefaultChannelFillBrush }
                               },
                               {
                                   "GraphDefaultChannelFillBrush" + ChannelType.Power9xx2,
                                   new GraphSetting { DefaultValue = DefaultChannelFillBrush }
                               },
                               {
                                   "GraphDefaultChannelFillBrush" + ChannelType.Power9xx3,
                                   new GraphSetting { DefaultValue = DefaultChannelFillBrush }
                               },
                               {
                                   "GraphDefaultChannelFillBrush" + ChannelType.Power9xx4,
                                   new GraphSetting { DefaultValue = DefaultChannelFillBrush }
                               },
                               {
                                   "GraphDefaultChannelFillBrush" + ChannelType.RawVelocity1,
                                   new GraphSetting { DefaultValue = DefaultChannelFillBrush }
                               },
                               {
                                   "GraphDefaultChannelFillBrush" + ChannelType.RawVelocity2,
                                   new GraphSetting { DefaultValue = DefaultChannelFillBrush }
                               },
                               {
                                   "GraphDefaultChannelFillBrush" + ChannelType.RawVelocity3,
                                   new GraphSetting { DefaultValue = DefaultChannelFillBrush }
                               },
                               {
                                   "GraphDefaultChannelFillBrush" + ChannelType.RawVelocity4,
                                   new GraphSetting { DefaultValue = DefaultChannelFillBrush }
                               },
                               {
                                   "GraphDefaultChannelFillBrush" + ChannelType.BestScale1,
                                   new GraphSetting { DefaultValue = DefaultChannelFillBrush }
                               },
                               {
                                   "GraphDefaultChannelFillBrush" + ChannelType.BestScale2,
                                   new GraphSetting { DefaultValue = DefaultChannelFillBrush }
                               },
                               {
                                   "GraphDefaultChannelFillBrush" + ChannelType.BestScale3,
                                   new GraphSetting { DefaultValue = DefaultChannelFillBrush }
                               },
                               {
                                   "GraphDefaultChannelFillBrush" + ChannelType.BestScale4,
                                   new GraphSetting { DefaultValue = DefaultChannelFillBrush }
                               },
                               {
                                   "GraphDefaultChannelFillBrush" + ChannelType.Quality1,
                                   new GraphSetting { DefaultValue = DefaultChannelFillBrush }
                               },
                               {
                                   "GraphDefaultChannelFillBrush" + ChannelType.Quality2,
                                   new GraphSetting { DefaultValue = DefaultChannelFillBrush }
                               },
                               {
                                   "GraphDefaultChannelFillBrush" + ChannelType.Quality3,
                                   new GraphSetting { DefaultValue = DefaultChannelFillBrush }
                               },
                               {
                                   "GraphDefaultChannelFillBrush" + ChannelType.Quality4,
                                   new GraphSetting { DefaultValue = DefaultChannelFillBrush }
                               },
                               {
                                   "GraphDefaultChannelFillBrush" + ChannelType.CabinetTemperature,
                                   new GraphSetting { DefaultValue = DefaultChannelFillBrush }
                               },
                               {
                                   "GraphDefaultChannelFillBrush" + ChannelType.Bins1,
                                   new GraphSetting { DefaultValue = DefaultChannelFillBrush }
                               },
                               {
                                   "GraphDefaultChannelFillBrush" + ChannelType.Bins2,
                                   new GraphSetting { DefaultValue = DefaultChannelFillBrush }
                               },
                               {
                                   "GraphDefaultChannelFillBrush" + ChannelType.Bins3,
                                   new GraphSetting { DefaultValue = DefaultChannelFillBrush }
                               },
                               {
                                   "GraphDefaultChannelFillBrush" + ChannelType.Bins4,
                                   new GraphSetting { DefaultValue = DefaultChannelFillBrush }
                               },
                               {
                                   "GraphDefaultChannelFillBrush" + ChannelType.LevelA,
                                   new GraphSetting { DefaultValue = DefaultChannelFillBrush }
                               },
                               {
                                   "GraphDefaultChannelFillBrush" + ChannelType.LevelB,
                                   new GraphSetting { DefaultValue = DefaultChannelFillBrush }
                               },
                               {
                                   "GraphDefaultChannelFillBrush" + ChannelType.VelocityA,
                                   new GraphSetting { DefaultValue = DefaultChannelFillBrush }
                               },
                               {
                                   "GraphDefaultChannelFillBrush" + ChannelType.VelocityB,
                                   new GraphSetting { DefaultValue = DefaultChannelFillBrush }
                               },
                               {
                                   "GraphDefaultChannelFillBrush" + ChannelType.FlowA,
                                   new GraphSetting { DefaultValue = DefaultChannelFillBrush }
                               },
                               {
                                   "GraphDefaultChannelFillBrush" + ChannelType.FlowB,
                                   new GraphSetting { DefaultValue = DefaultChannelFillBrush }
                               },
                               {
                                   "GraphDefaultChannelFillBrush" + ChannelType.TemperatureA,
                                   new GraphSetting { DefaultValue = DefaultChannelFillBrush }
                               },
                               {
                                   "GraphDefaultChannelFillBrush" + ChannelType.TemperatureB,
                                   new GraphSetting { DefaultValue = DefaultChannelFillBrush }
                               },
                               {
                                   "GraphDefaultChannelFillBrush" + ChannelType.PHOrpA,
                                   new GraphSetting { DefaultValue = DefaultChannelFillBrush }
                               },
                               {
                                   "GraphDefaultChannelFillBrush" + ChannelType.PHOrpB,
                                   new GraphSetting { DefaultValue = DefaultChannelFillBrush }
                               },
                               {
                                   "GraphDefaultChannelFillBrush" + ChannelType.LevelIn,
                                   new GraphSetting { DefaultValue = DefaultChannelFillBrush }
                               },
                               {
                                   "GraphDefaultChannelFillBrush" + ChannelType.VelocityIn,
                                   new GraphSetting { DefaultValue = DefaultChannelFillBrush }
                               },
                               {
                                   "GraphDefaultChannelFillBrush" + ChannelType.FlowIn,
                                   new GraphSetting { DefaultValue = DefaultChannelFillBrush }
                               },
                               {
                                   "GraphDefaultChannelFillBrush" + ChannelType.TemperatureIn,
                                   new GraphSetting { DefaultValue = DefaultChannelFillBrush }
                               },
                               {
                                   "GraphDefaultChannelFillBrush" + ChannelType.PHOrpIn,
                                   new GraphSetting { DefaultValue = DefaultChannelFillBrush }
                               },
                               {
                                   "GraphDefaultChannelFillBrush" + ChannelType.VolumeIn,
                                   new GraphSetting { DefaultValue = DefaultChannelFillBrush }
                               },


                               // Graph Default Channel Color 
                               {
                                   "GraphDefaultChannelColor" + ChannelType.PowerSupply,
                                   new GraphSetting { DefaultValue = GetDefaultChannelColor() }
                               },
                               {
                                   "GraphDefaultChannelColor" + ChannelType.MemoryBattery,
                                   new GraphSetting { DefaultValue = GetDefaultChannelColor() }
                               },
                               {
                                   "GraphDefaultChannelColor" + ChannelType.ModemSignalStrength,
                                   new GraphSetting { DefaultValue = GetDefaultChannelColor() }
                               },
                               {
                                   "GraphDefaultChannelColor" + ChannelType.ModemSignalQuality,
                                   new GraphSetting { DefaultValue = GetDefaultChannelColor() }
                               },
                               {
                                   "GraphDefaultChannelColor" + ChannelType.Level1,
                                   new GraphSetting { DefaultValue = GetDefaultChannelColor() }
                               },
                               {
                                   "GraphDefaultChannelColor" + ChannelType.Level2,
                                   new GraphSetting { DefaultValue = GetDefaultChannelColor() }
                               },
                               {
                                   "GraphDefaultChannelColor" + ChannelType.Level3,
                                   new GraphSetting { DefaultValue = GetDefaultChannelColor() }
                               },
                               {
                                   "GraphDefaultChannelColor" + ChannelType.Level4,
                                   new GraphSetting { DefaultValue = GetDefaultChannelColor() }
                               },
                               {
                                   "GraphDefaultChannelColor" + ChannelType.Velocity1,
                                   new GraphSetting { DefaultValue = GetDefaultChannelColor() }
                               },
                               {
                                   "GraphDefaultChannelColor" + ChannelType.Velocity2,
                                   new GraphSetting { DefaultValue = GetDefaultChannelColor() }
                               },
                               {
                                   "GraphDefaultChannelColor" + ChannelType.Velocity3,
                                   new GraphSetting { DefaultValue = GetDefaultChannelColor() }
                               },
                               {
                                   "GraphDefaultChannelColor" + ChannelType.Velocity4,
                                   new GraphSetting { DefaultValue = GetDefaultChannelColor() }
                               },
                               {
                                   "GraphDefaultChannelColor" + ChannelType.Flow1,
                                   new GraphSetting { DefaultValue = GetDefaultChannelColor() }
                               },
                               {
                                   "GraphDefaultChannelColor" + ChannelType.Flow2,
                                   new GraphSetting { DefaultValue = GetDefaultChannelColor() }
                               },
                               {
                                   "GraphDefaultChannelColor" + ChannelType.Flow3,
                                   new GraphSetting { DefaultValue = GetDefaultChannelColor() }
                               },
                               {
                                   "GraphDefaultChannelColor" + ChannelType.Flow4,
                                   new GraphSetting { DefaultValue = GetDefaultChannelColor() }
                               },
                               {
                                   "GraphDefaultChannelColor" + ChannelType.Temperature1,
                                   new GraphSetting { DefaultValue = GetDefaultChannelColor() }
                               },
                               {
                                   "GraphDefaultChannelColor" + ChannelType.Temperature2,
                                   new GraphSetting { DefaultValue = GetDefaultChannelColor() }
                               },
                               {
                                   "GraphDefaultChannelColor" + ChannelType.Temperature3,
                                   new GraphSetting { DefaultValue = GetDefaultChannelColor() }
                               },
                               {
                                   "GraphDefaultChannelColor" + ChannelType.Temperature4,
                                   new GraphSetting { DefaultValue = GetDefaultChannelColor() }
                               },
                               {
                                   "GraphDefaultChannelColor" + ChannelType.SurchargeLevel1,
                                   new GraphSetting { DefaultValue = GetDefaultChannelColor() }
                               },
                               {
                                   "GraphDefaultChannelColor" + ChannelType.SurchargeLevel2,
                                   new GraphSetting { DefaultValue = GetDefaultChannelColor() }
                               },
                               {
                                   "GraphDefaultChannelColor" + ChannelType.SurchargeLevel3,
                                   new GraphSetting { DefaultValue = GetDefaultChannelColor() }
                               },
                               {
                                   "GraphDefaultChannelColor" + ChannelType.SurchargeLevel4,
                                   new GraphSetting { DefaultValue = GetDefaultChannelColor() }
                               },
                               {
                                   "GraphDefaultChannelColor" + ChannelType.SurchargeVelocity1,
                                   new GraphSetting { DefaultValue = GetDefaultChannelColor() }
                               },
                               {
                                   "GraphDefaultChannelColor" + ChannelType.SurchargeVelocity2,
                                   new GraphSetting { DefaultValue = GetDefaultChannelColor() }
                               },
                               {
                                   "GraphDefaultChannelColor" + ChannelType.SurchargeVelocity3,
                                   new GraphSetting { DefaultValue = GetDefaultChannelColor() }
                               },
                               {
                                   "GraphDefaultChannelColor" + ChannelType.SurchargeVelocity4,
                                   new GraphSetting { DefaultValue = GetDefaultChannelColor() }
                               },
                               {
                                   "GraphDefaultChannelColor" + ChannelType.SurfaceVelocity1,
                                   new GraphSetting { DefaultValue = GetDefaultChannelColor() }
                               },
                               {
                                   "GraphDefaultChannelColor" + ChannelType.SurfaceVelocity2,
                                   new GraphSetting { DefaultValue = GetDefaultChannelColor() }
                               },
                               {
                                   "GraphDefaultChannelColor" + ChannelType.SurfaceVelocity3,
                                   new GraphSetting { DefaultValue = GetDefaultChannelColor() }
                               },
                               {
                                   "GraphDefaultChannelColor" + ChannelType.SurfaceVelocity4,
                                   new GraphSetting { DefaultValue = GetDefaultChannelColor() }
                               },
                               {
                                   "GraphDefaultChannelColor" + ChannelType.MeanVelocity1,
                                   new GraphSetting { DefaultValue = GetDefaultChannelColor() }
                               },
                               {
                                   "GraphDefaultChannelColor" + ChannelType.MeanVelocity2,
                                   new GraphSetting { DefaultValue = GetDefaultChannelColor() }
                               },
                               {
                                   "GraphDefaultChannelColor" + ChannelType.MeanVelocity3,
                                   new GraphSetting { DefaultValue = GetDefaultChannelColor() }
                               },
                               {
                                   "GraphDefaultChannelColor" + ChannelType.MeanVelocity4,
                                   new GraphSetting { DefaultValue = GetDefaultChannelColor() }
                               },
                               {
                                   "GraphDefaultChannelColor" + ChannelType.Conductivity1,
                                   new GraphSetting { DefaultValue = GetDefaultChannelColor() }
                               },
                               {
                                   "GraphDefaultChannelColor" + ChannelType.Conductivity2,
                                   new GraphSetting { DefaultValue = GetDefaultChannelColor() }
                               },
                               {
                                   "GraphDefaultChannelColor" + ChannelType.Conductivity3,
                                   new GraphSetting { DefaultValue = GetDefaultChannelColor() }
                               },
                               {
                                   "GraphDefaultChannelColor" + ChannelType.Conductivity4,
                                   new GraphSetting { DefaultValue = GetDefaultChannelColor() }
                               },
                               {
                                   "GraphDefaultChannelColor" + ChannelType.Distance1,
                                   new GraphSetting { DefaultValue = GetDefaultChannelColor() }
                               },
                               {
                                   "GraphDefaultChannelColor" + ChannelType.Distance2,
                                   new GraphSetting { DefaultValue = GetDefaultChannelColor() }
                               },
                               {
                                   "GraphDefaultChannelColor" + ChannelType.Distance3,
                                   new GraphSetting { DefaultValue = GetDefaultChannelColor() }
                               },
                               {
                                   "GraphDefaultChannelColor" + ChannelType.Distance4,
                                   new GraphSetting { DefaultValue = GetDefaultChannelColor() }
                               },
                               {
                                   "GraphDefaultChannelColor" + ChannelType.MinimumDistance1,
                                   new GraphSetting { DefaultValue = GetDefaultChannelColor() }
                               },
                               {
                                   "GraphDefaultChannelColor" + ChannelType.MinimumDistance2,
                                   new GraphSetting { DefaultValue = GetDefaultChannelColor() }
                               },
                               {
                                   "GraphDefaultChannelColor" + ChannelType.MinimumDistance3,
                                   new GraphSetting { DefaultValue = GetDefaultChannelColor() }
                               },
                               {
                                   "GraphDefaultChannelColor" + ChannelType.MinimumDistance4,
                                   new GraphSetting { DefaultValue = GetDefaultChannelColor() }
                               },
                               {
                                   "GraphDefaultChannelColor" + ChannelType.MaximumDistance1,
                                   new GraphSetting { DefaultValue = GetDefaultChannelColor() }
                               },
                               {
                                   "GraphDefaultChannelColor" + ChannelType.MaximumDistance2,
                                   new GraphSetting { DefaultValue = GetDefaultChannelColor() }
                               },
                               {
                                   "GraphDefaultChannelColor" + ChannelType.MaximumDistance3,
                                   new GraphSetting { DefaultValue = GetDefaultChannelColor() }
                               },
                               {
                                   "GraphDefaultChannelColor" + ChannelType.MaximumDistance4,
                                   new GraphSetting { DefaultValue = GetDefaultChannelColor() }
                               },
                               {
                                   "GraphDefaultChannelColor" + ChannelType.DistanceReadingCount1,
                                   new GraphSetting { DefaultValue = GetDefaultChannelColor() }
                               },
                               {
                                   "GraphDefaultChannelColor" + ChannelType.DistanceReadingCount2,
                                   new GraphSetting { DefaultValue = GetDefaultChannelColor() }
                               },
                               {
                                   "GraphDefaultChannelColor" + ChannelType.DistanceReadingCount3,
                                   new GraphSetting { DefaultValue = GetDefaultChannelColor() }
                               },
                               {
                                   "GraphDefaultChannelColor" + ChannelType.DistanceReadingCount4,
                                   new GraphSetting { DefaultValue = GetDefaultChannelColor() }
                               },
                               {
                                   "GraphDefaultChannelColor" + ChannelType.NOS1,
                                   new GraphSetting { DefaultValue = GetDefaultChannelColor() }
                               },
                               {
                                   "GraphDefaultChannelColor" + ChannelType.NOS2,
                                   new GraphSetting { DefaultValue = GetDefaultChannelColor() }
                               },
                               {
                                   "GraphDefaultChannelColor" + ChannelType.NOS3,
                                   new GraphSetting { DefaultValue = GetDefaultChannelColor() }
                               },
                               {
                                   "GraphDefaultChannelColor" + ChannelType.NOS4,
                                   new GraphSetting { DefaultValue = GetDefaultChannelColor() }
                               },
                               {
                                   "GraphDefaultChannelColor" + ChannelType.PMR1,
                                   new GraphSetting { DefaultValue = GetDefaultChannelColor() }
                               },
                               {
                                   "GraphDefaultChannelColor" + ChannelType.PMR2,
                                   new GraphSetting { DefaultValue = GetDefaultChannelColor() }
                               },
                               {
                                   "GraphDefaultChannelColor" + ChannelType.PMR3,
                                   new GraphSetting { DefaultValue = GetDefaultChannelColor() }
                               },
                               {
                                   "GraphDefaultChannelColor" + ChannelType.PMR4,
                                   new GraphSetting { DefaultValue = GetDefaultChannelColor() }
                               },
                               {
                                   "GraphDefaultChannelColor" + ChannelType.Rain1,
                                   new GraphSetting { DefaultValue = GetDefaultChannelColor() }
                               },
                               {
                                   "GraphDefaultChannelColor" + ChannelType.Rain2,
                                   new GraphSetting { DefaultValue = GetDefaultChannelColor() }
                               },
                               {
                                   "GraphDefaultChannelColor" + ChannelType.Rain3,
                                   new GraphSetting { DefaultValue = GetDefaultChannelColor() }
                               },
                               {
                                   "GraphDefaultChannelColor" + ChannelType.Rain4,
                                   new GraphSetting { DefaultValue = GetDefaultChannelColor() }
                               },
                               {
                                   "GraphDefaultChannelColor" + ChannelType.PH1,
                                   new GraphSetting { DefaultValue = GetDefaultChannelColor() }
                               },
                               {
                                   "GraphDefaultChannelColor" + ChannelType.PH2,
                                   new GraphSetting { DefaultValue = GetDefaultChannelColor() }
                               },
                               {
                                   "GraphDefaultChannelColor" + ChannelType.PH3,
                                   new GraphSetting { DefaultValue = GetDefaultChannelColor() }
                               },
                               {
                                   "GraphDefaultChannelColor" + ChannelType.PH4,
                                   new GraphSetting { DefaultValue = GetDefaultChannelColor() }
                               },
                               {
                                   "GraphDefaultChannelColor" + ChannelType.ProcessTemperature,
                                   new GraphSetting { DefaultValue = GetDefaultChannelColor() }
                               },
                               {
                                   "GraphDefaultChannelColor" + ChannelType.Input1,
                                   new GraphSetting { DefaultValue = GetDefaultChannelColor() }
                               },
                               {
                                   "GraphDefaultChannelColor" + ChannelType.Input2,
                                   new GraphSetting { DefaultValue = GetDefaultChannelColor() }
                               },
                               {
                                   "GraphDefaultChannelColor" + ChannelType.Input3,
                                   new GraphSetting { DefaultValue = GetDefaultChannelColor() }
                               },
                               {
                                   "GraphDefaultChannelColor" + ChannelType.Input4,
                                   new GraphSetting { DefaultValue = GetDefaultChannelColor() }
                               },
                               {
                                   "GraphDefaultChannelColor" + ChannelType.Input5,
                                   new GraphSetting { DefaultValue = GetDefaultChannelColor() }
                               },
                               {
                                   "GraphDefaultChannelColor" + ChannelType.Input6,
                                   new GraphSetting { DefaultValue = GetDefaultChannelColor() }
                               },
                               {
                                   "GraphDefaultChannelColor" + ChannelType.Input7,
                                   new GraphSetting { DefaultValue = GetDefaultChannelColor() }
                               },
                               {
                                   "GraphDefaultChannelColor" + ChannelType.OxidationReductionPotential,
                                   new GraphSetting { DefaultValue = GetDefaultChannelColor() }
                               },
                               {
                                   "GraphDefaultChannelColor" + ChannelType.RefrigeratorTemperature,
                                   new GraphSetting { DefaultValue = GetDefaultChannelColor() }
                               },
                               {
                                   "GraphDefaultChannelColor" + ChannelType.DissolvedOxygen,
                                   new GraphSetting { DefaultValue = GetDefaultChannelColor() }
                               },
                               {
                                   "GraphDefaultChannelColor" + ChannelType.DissolvedOxygenTemperature,
                                   new GraphSetting { DefaultValue = GetDefaultChannelColor() }
                               },
                               {
                                   "GraphDefaultChannelColor" + ChannelType.ConductivityTemperature,
                                   new GraphSetting { DefaultValue = GetDefaultChannelColor() }
                               },
                               {
                                   "GraphDefaultChannelColor" + ChannelType.Gain1,
                                   new GraphSetting { DefaultValue = GetDefaultChannelColor() }
                               },
                               {
                                   "GraphDefaultChannelColor" + ChannelType.Gain2,
                                   new GraphSetting { DefaultValue = GetDefaultChannelColor() }
                               },
                               {
                                   "GraphDefaultChannelColor" + ChannelType.Gain3,
                                   new GraphSetting { DefaultValue = GetDefaultChannelColor() }
                               },
                               {
                                   "GraphDefaultChannelColor" + ChannelType.Gain4,
                                   new GraphSetting { DefaultValue = GetDefaultChannelColor() }
                               },
                               {
                                   "GraphDefaultChannelColor" + ChannelType.MeasurementFlag1,
                                   new GraphSetting { DefaultValue = GetDefaultChannelColor() }
                               },
                               {
                                   "GraphDefaultChannelColor" + ChannelType.MeasurementFlag2,
                                   new GraphSetting { DefaultValue = GetDefaultChannelColor() }
                               },
                               {
                                   "GraphDefaultChannelColor" + ChannelType.MeasurementFlag3,
                                   new GraphSetting { DefaultValue = GetDefaultChannelColor() }
                               },
                               {
                                   "GraphDefaultChannelColor" + ChannelType.MeasurementFlag4,
                                   new GraphSetting { DefaultValue = GetDefaultChannelColor() }
                               },
                               {
                                   "GraphDefaultChannelColor" + ChannelType.PointVelocity1,
                                   new GraphSetting { DefaultValue = GetDefaultChannelColor() }
                               },
                               {
                                   "GraphDefaultChannelColor" + ChannelType.PointVelocity2,
                                   new GraphSetting { DefaultValue = GetDefaultChannelColor() }
                               },
                               {
                                   "GraphDefaultChannelColor" + ChannelType.PointVelocity3,
                                   new GraphSetting { DefaultValue = GetDefaultChannelColor() }
                               },
                               {
                                   "GraphDefaultChannelColor" + ChannelType.PointVelocity4,
                                   new GraphSetting { DefaultValue = GetDefaultChannelColor() }
                               },
                               {
                                   "GraphDefaultChannelColor" + ChannelType.RawLevel1,
                                   new GraphSetting { DefaultValue = GetDefaultChannelColor() }
                               },
                               {
                                   "GraphDefaultChannelColor" + ChannelType.RawLevel2,
                                   new GraphSetting { DefaultValue = GetDefaultChannelColor() }
                               },
                               {
                                   "GraphDefaultChannelColor" + ChannelType.RawLevel3,
                                   new GraphSetting { DefaultValue = GetDefaultChannelColor() }
                               },
                               {
                                   "GraphDefaultChannelColor" + ChannelType.RawLevel4,
                                   new GraphSetting { DefaultValue = GetDefaultChannelColor() }
                               },
                               {
                                   "GraphDefaultChannelColor" + ChannelType.PHOrp1,
                                   new GraphSetting { DefaultValue = GetDefaultChannelColor() }
                               },
                               {
                                   "GraphDefaultChannelColor" + ChannelType.PHOrp2,
                                   new GraphSetting { DefaultValue = GetDefaultChannelColor() }
                               },
                               {
                                   "GraphDefaultChannelColor" + ChannelType.PHOrp3,
                                   new GraphSetting { DefaultValue = GetDefaultChannelColor() }
                               },
                               {
                                   "GraphDefaultChannelColor" + ChannelType.PHOrp4,
                                   new GraphSetting { DefaultValue = GetDefaultChannelColor() }
                               },
                               {
                                   "GraphDefaultChannelColor" + ChannelType.InputChannelA1,
                                   new GraphSetting { DefaultValue = GetDefaultChannelColor() }
                               },
                               {
                                   "GraphDefaultChannelColor" + ChannelType.InputChannelA2,
                                   new GraphSetting { DefaultValue = GetDefaultChannelColor() }
                               },
                               {
                                   "GraphDefaultChannelColor" + ChannelType.InputChannelA3,
                                   new GraphSetting { DefaultValue = GetDefaultChannelColor() }
                               },
                               {
                                   "GraphDefaultChannelColor" + ChannelType.InputChannelA4,
                                   new GraphSetting { DefaultValue = GetDefaultChannelColor() }
                               },
                               {
                                   "GraphDefaultChannelColor" + ChannelType.InputChannelB1,
                                   new GraphSetting { DefaultValue = GetDefaultChannelColor() }
                               },
                               {
                                   "GraphDefaultChannelColor" + ChannelType.InputChannelB2,
                                   new GraphSetting { DefaultValue = GetDefaultChannelColor() }
                               },
                               {
                                   "GraphDefaultChannelColor" + ChannelType.InputChannelB3,
                                   new GraphSetting { DefaultValue = GetDefaultChannelColor() }
                               },
                               {
                                   "GraphDefaultChannelColor" + ChannelType.InputChannelB4,
                                   new GraphSetting { DefaultValue = GetDefaultChannelColor() }
                               },
                               {
                                   "GraphDefaultChannelColor" + ChannelType.InputChannelC1,
                                   new GraphSetting { DefaultValue = GetDefaultChannelColor() }
                               },
                               {
                                   "GraphDefaultChannelColor" + ChannelType.InputChannelC2,
                                   new GraphSetting { DefaultValue = GetDefaultChannelColor() }
                               },
                               {
                                   "GraphDefaultChannelColor" + ChannelType.InputChannelC3,
                                   new GraphSetting { DefaultValue = GetDefaultChannelColor() }
                               },
                               {
                                   "GraphDefaultChannelColor" + ChannelType.InputChannelC4,
                                   new GraphSetting { DefaultValue = GetDefaultChannelColor() }
                               },
                               {
                                   "GraphDefaultChannelColor" + ChannelType.InputChannelD1,
                                   new GraphSetting { DefaultValue = GetDefaultChannelColor() }
                               },
                               {
                                   "GraphDefaultChannelColor" + ChannelType.InputChannelD2,
                                   new GraphSetting { DefaultValue = GetDefaultChannelColor() }
                               },
                               {
                                   "GraphDefaultChannelColor" + ChannelType.InputChannelD3,
                                   new GraphSetting { DefaultValue = GetDefaultChannelColor() }
                               },
                               {
                                   "GraphDefaultChannelColor" + ChannelType.InputChannelD4,
                                   new GraphSetting { DefaultValue = GetDefaultChannelColor() }
                               },
                               {
                                   "GraphDefaultChannelColor" + ChannelType.InputChannelE1,
                                   new GraphSetting { DefaultValue = GetDefaultChannelColor() }
                               },
                               {
                                   "GraphDefaultChannelColor" + ChannelType.InputChannelE2,
                                   new GraphSetting { DefaultValue = GetDefaultChannelColor() }
                               },
                               {
                                   "GraphDefaultChannelColor" + ChannelType.InputChannelE3,
                                   new GraphSetting { DefaultValue = GetDefaultChannelColor() }
                               },
                               {
                                   "GraphDefaultChannelColor" + ChannelType.InputChannelE4,
                                   new GraphSetting { DefaultValue = GetDefaultChannelColor() }
                               },
                               {
                                   "GraphDefaultChannelColor" + ChannelType.InputChannelF1,
                                   new GraphSetting { DefaultValue = GetDefaultChannelColor() }
                               },
                               {
                                   "GraphDefaultChannelColor" + ChannelType.InputChannelF2,
                                   new GraphSetting { DefaultValue = GetDefaultChannelColor() }
                               },
                               {
                                   "GraphDefaultChannelColor" + ChannelType.InputChannelF3,
                                   new GraphSetting { DefaultValue = GetDefaultChannelColor() }
                               },
                               {
                                   "GraphDefaultChannelColor" + ChannelType.InputChannelF4,
                                   new GraphSetting { DefaultValue = GetDefaultChannelColor() }
                               },
                               {
                                   "GraphDefaultChannelColor" + ChannelType.InputChannelG1,
                                   new GraphSetting { DefaultValue = GetDefaultChannelColor() }
                               },
                               {
                                   "GraphDefaultChannelColor" + ChannelType.InputChannelG2,
                                   new GraphSetting { DefaultValue = GetDefaultChannelColor() }
                               },
                               {
                                   "GraphDefaultChannelColor" + ChannelType.InputChannelG3,
                                   new GraphSetting { DefaultValue = GetDefaultChannelColor() }
                               },
                               {
                                   "GraphDefaultChannelColor" + ChannelType.InputChannelG4,
                                   new GraphSetting { DefaultValue = GetDefaultChannelColor() }
                               },
                               {
                                   "GraphDefaultChannelColor" + ChannelType.Power9xx1,
                                   new GraphSetting { DefaultValue = GetDefaultChannelColor() }
                               },
                               {
                                   "GraphDefaultChannelColor" + ChannelType.Power9xx2,
                                   new GraphSetting { DefaultValue = GetDefaultChannelColor() }
                               },
                               {
                                   "GraphDefaultChannelColor" + ChannelType.Power9xx3,
                                   new GraphSetting { DefaultValue = GetDefaultChannelColor() }
                               },
                               {
                                   "GraphDefaultChannelColor" + ChannelType.Power9xx4,
                                   new GraphSetting { DefaultValue = GetDefaultChannelColor() }
                               },
                               {
                                   "GraphDefaultChannelColor" + ChannelType.RawVelocity1,
                                   new GraphSetting { DefaultValue = GetDefaultChannelColor() }
                               },
                               {
                                   "GraphDefaultChannelColor" + ChannelType.RawVelocity2,
                                   new GraphSetting { DefaultValue = GetDefaultChannelColor() }
                               },
                               {
                                   "GraphDefaultChannelColor" + ChannelType.RawVelocity3,
                                   new GraphSetting { DefaultValue = GetDefaultChannelColor() }
                               },
                               {
                                   "GraphDefaultChannelColor" + ChannelType.RawVelocity4,
                                   new GraphSetting { DefaultValue = GetDefaultChannelColor() }
                               },
                               {
                                   "GraphDefaultChannelColor" + ChannelType.BestScale1,
                                   new GraphSetting { DefaultValue = GetDefaultChannelColor() }
                               },
                               {
                                   "GraphDefaultChannelColor" + ChannelType.BestScale2,
                                   new GraphSetting { DefaultValue = GetDefaultChannelColor() }
                               },
                               {
                                   "GraphDefaultChannelColor" + ChannelType.BestScale3,
                                   new GraphSetting { DefaultValue = GetDefaultChannelColor() }
                               },
                               {
                                   "GraphDefaultChannelColor" + ChannelType.BestScale4,
                                   new GraphSetting { DefaultValue = GetDefaultChannelColor() }
                               },
                               {
                                   "GraphDefaultChannelColor" + ChannelType.Quality1,
                                   new GraphSetting { DefaultValue = GetDefaultChannelColor() }
                               },
                               {
                                   "GraphDefaultChannelColor" + ChannelType.Quality2,
                                   new GraphSetting { DefaultValue = GetDefaultChannelColor() }
                               },
                               {
                                   "GraphDefaultChannelColor" + ChannelType.Quality3,
                                   new GraphSetting { DefaultValue = GetDefaultChannelColor() }
                               },
                               {
                                   "GraphDefaultChannelColor" + ChannelType.Quality4,
                                   new GraphSetting { DefaultValue = GetDefaultChannelColor() }
                               },
                               {
                                   "GraphDefaultChannelColor" + ChannelType.CabinetTemperature,
                                   new GraphSetting { DefaultValue = GetDefaultChannelColor() }
                               },
                               {
                                   "GraphDefaultChannelColor" + ChannelType.Bins1,
                                   new GraphSetting { DefaultValue = GetDefaultChannelColor() }
                               },
                               {
                                   "GraphDefaultChannelColor" + ChannelType.Bins2,
                                   new GraphSetting { DefaultValue = GetDefaultChannelColor() }
                               },
                               {
                                   "GraphDefaultChannelColor" + ChannelType.Bins3,
                                   new GraphSetting { DefaultValue = GetDefaultChannelColor() }
                               },
                               {
                                   "GraphDefaultChannelColor" + ChannelType.Bins4,
                                   new GraphSetting { DefaultValue = GetDefaultChannelColor() }
                               },
                               {
                                   "GraphDefaultChannelColor" + ChannelType.LevelA,
                                   new GraphSetting { DefaultValue = GetDefaultChannelColor() }
                               },
                               {
                                   "GraphDefaultChannelColor" + ChannelType.LevelB,
                                   new GraphSetting { DefaultValue = GetDefaultChannelColor() }
                               },
                               {
                                   "GraphDefaultChannelColor" + ChannelType.VelocityA,
                                   new GraphSetting { DefaultValue = GetDefaultChannelColor() }
                               },
                               {
                                   "GraphDefaultChannelColor" + ChannelType.VelocityB,
                                   new GraphSetting { DefaultValue = GetDefaultChannelColor() }
                               },
                               {
                                   "GraphDefaultChannelColor" + ChannelType.FlowA,
                                   new GraphSetting { DefaultValue = GetDefaultChannelColor() }
                               },
                               {
                                   "GraphDefaultChannelColor" + ChannelType.FlowB,
                                   new GraphSetting { DefaultValue = GetDefaultChannelColor() }
                               },
                               {
                                   "GraphDefaultChannelColor" + ChannelType.TemperatureA,
                                   new GraphSetting { DefaultValue = GetDefaultChannelColor() }
                               },
                               {
                                   "GraphDefaultChannelColor" + ChannelType.TemperatureB,
                                   new GraphSetting { DefaultValue = GetDefaultChannelColor() }
                               },
                               {
                                   "GraphDefaultChannelColor" + ChannelType.PHOrpA,
                                   new GraphSetting { DefaultValue = GetDefaultChannelColor() }
                               },
                               {
                                   "GraphDefaultChannelColor" + ChannelType.PHOrpB,
                                   new GraphSetting { DefaultValue = GetDefaultChannelColor() }
                               },
                               {
                                   "GraphDefaultChannelColor" + ChannelType.LevelIn,
                                   new GraphSetting { DefaultValue = GetDefaultChannelColor() }
                               },
                               {
                                   "GraphDefaultChannelColor" + ChannelType.VelocityIn,
                                   new GraphSetting { DefaultValue = GetDefaultChannelColor() }
                               },
                               {
                                   "GraphDefaultChannelColor" + ChannelType.FlowIn,
                                   new GraphSetting { DefaultValue = GetDefaultChannelColor() }
                               },
                               {
                                   "GraphDefaultChannelColor" + ChannelType.TemperatureIn,
                                   new GraphSetting { DefaultValue = GetDefaultChannelColor() }
                               },
                               {
                                   "GraphDefaultChannelColor" + ChannelType.PHOrpIn,
                                   new GraphSetting { DefaultValue = GetDefaultChannelColor() }
                               },
                               {
                                   "GraphDefaultChannelColor" + ChannelType.VolumeIn,
                                   new GraphSetting { DefaultValue = GetDefaultChannelColor() }
                               },


                               // Graph Default Channel Line Style 
                               {
                                   "GraphDefaultChannelLineStyle" + ChannelType.PowerSupply,
                                   new GraphSetting { DefaultValue = DefaultChannelFillBrush }
                               },
                               {
                                   "GraphDefaultChannelLineStyle" + ChannelType.MemoryBattery,
                                   new GraphSetting { DefaultValue = DefaultChannelFillBrush }
                               },
                               {
                                   "GraphDefaultChannelLineStyle" + ChannelType.ModemSignalStrength,
                                   new GraphSetting { DefaultValue = DefaultChannelFillBrush }
                               },
                               {
                                   "GraphDefaultChannelLineStyle" + ChannelType.ModemSignalQuality,
                                   new GraphSetting { DefaultValue = DefaultChannelFillBrush }
                               },
                               {
                                   "GraphDefaultChannelLineStyle" + ChannelType.Level1,
                                   new GraphSetting { DefaultValue = DefaultChannelFillBrush }
                               },
                               {
                                   "GraphDefaultChannelLineStyle" + ChannelType.Level2,
                                   new GraphSetting { DefaultValue = DefaultChannelFillBrush }
                               },
                               {
                                   "GraphDefaultChannelLineStyle" + ChannelType.Level3,
                                   new GraphSetting { DefaultValue = DefaultChannelFillBrush }
                               },
                               {
                                   "GraphDefaultChannelLineStyle" + ChannelType.Level4,
                                   new GraphSetting { DefaultValue = DefaultChannelFillBrush }
                               },
                               {
                                   "GraphDefaultChannelLineStyle" + ChannelType.Velocity1,
                                   new GraphSetting { DefaultValue = DefaultChannelFillBrush }
                               },
                               {
                                   "GraphDefaultChannelLineStyle" + ChannelType.Velocity2,
                                   new GraphSetting { DefaultValue = DefaultChannelFillBrush }
                               },
                               {
                                   "GraphDefaultChannelLineStyle" + ChannelType.Velocity3,
                                   new GraphSetting { DefaultValue = DefaultChannelFillBrush }
                               },
                               {
                                   "GraphDefaultChannelLineStyle" + ChannelType.Velocity4,
                                   new GraphSetting { DefaultValue = DefaultChannelFillBrush }
                               },
                               {
                                   "GraphDefaultChannelLineStyle" + ChannelType.Flow1,
                                   new GraphSetting { DefaultValue = DefaultChannelFillBrush }
                               },
                               {
                                   "GraphDefaultChannelLineStyle" + ChannelType.Flow2,
                                   new GraphSetting { DefaultValue = DefaultChannelFillBrush }
                               },
                               {
                                   "GraphDefaultChannelLineStyle" + ChannelType.Flow3,
                                   new GraphSetting { DefaultValue = DefaultChannelFillBrush }
                               },
                               {
                                   "GraphDefaultChannelLineStyle" + ChannelType.Flow4,
                                   new GraphSetting { DefaultValue = DefaultChannelFillBrush }
                               },
                               {
                                   "GraphDefaultChannelLineStyle" + ChannelType.Temperature1,
                                   new GraphSetting { DefaultValue = DefaultChannelFillBrush }
                               },
                               {
                                   "GraphDefaultChannelLineStyle" + ChannelType.Temperature2,
                                   new GraphSetting { DefaultValue = DefaultChannelFillBrush }
                               },
                               {
                                   "GraphDefaultChannelLineStyle" + ChannelType.Temperature3,
                                   new GraphSetting { DefaultValue = DefaultChannelFillBrush }
                               },
                               {
                                   "GraphDefaultChannelLineStyle" + ChannelType.Temperature4,
                                   new GraphSetting { DefaultValue = DefaultChannelFillBrush }
                               },
                               {
                                   "GraphDefaultChannelLineStyle" + ChannelType.SurchargeLevel1,
                                   new GraphSetting { DefaultValue = DefaultChannelFillBrush }
                               },
                               {
                                   "GraphDefaultChannelLineStyle" + ChannelType.SurchargeLevel2,
                                   new GraphSetting { DefaultValue = DefaultChannelFillBrush }
                               },
                               {
                                   "GraphDefaultChannelLineStyle" + ChannelType.SurchargeLevel3,
                                   new GraphSetting { DefaultValue = DefaultChannelFillBrush }
                               },
                               {
                                   "GraphDefaultChannelLineStyle" + ChannelType.SurchargeLevel4,
                                   new GraphSetting { DefaultValue = DefaultChannelFillBrush }
                               },
                               {
                                   "GraphDefaultChannelLineStyle" + ChannelType.SurchargeVelocity1,
                                   new GraphSetting { DefaultValue = DefaultChannelFillBrush }
                               },
                               {
                                   "GraphDefaultChannelLineStyle" + ChannelType.SurchargeVelocity2,
                                   new GraphSetting { DefaultValue = DefaultChannelFillBrush }
                               },
                               {
                                   "GraphDefaultChannelLineStyle" + ChannelType.SurchargeVelocity3,
                                   new GraphSetting { DefaultValue = DefaultChannelFillBrush }
                               },
                               {
                                   "GraphDefaultChannelLineStyle" + ChannelType.SurchargeVelocity4,
                                   new GraphSetting { DefaultValue = DefaultChannelFillBrush }
                               },
                               {
                                   "GraphDefaultChannelLineStyle" + ChannelType.SurfaceVelocity1,
                                   new GraphSetting { DefaultValue = DefaultChannelFillBrush }
                               },
                               {
                                   "GraphDefaultChannelLineStyle" + ChannelType.SurfaceVelocity2,
                                   new GraphSetting { DefaultValue = DefaultChannelFillBrush }
                               },
                               {
                                   "GraphDefaultChannelLineStyle" + ChannelType.SurfaceVelocity3,
                                   new GraphSetting { DefaultValue = DefaultChannelFillBrush }
                               },
                               {
                                   "GraphDefaultChannelLineStyle" + ChannelType.SurfaceVelocity4,
                                   new GraphSetting { DefaultValue = DefaultChannelFillBrush }
                               },
                               {
                                   "GraphDefaultChannelLineStyle" + ChannelType.MeanVelocity1,
                                   new GraphSetting { DefaultValue = DefaultChannelFillBrush }
                               },
                               {
                                   "GraphDefaultChannelLineStyle" + ChannelType.MeanVelocity2,
                                   new GraphSetting { DefaultValue = DefaultChannelFillBrush }
                               },
                               {
                                   "GraphDefaultChannelLineStyle" + ChannelType.MeanVelocity3,
                                   new GraphSetting { DefaultValue = DefaultChannelFillBrush }
                               },
                               {
                                   "GraphDefaultChannelLineStyle" + ChannelType.MeanVelocity4,
                                   new GraphSetting { DefaultValue = DefaultChannelFillBrush }
                               },
                               {
                                   "GraphDefaultChannelLineStyle" + ChannelType.Conductivity1,
                                   new GraphSetting { DefaultValue = DefaultChannelFillBrush }
                               },
                               {
                                   "GraphDefaultChannelLineStyle" + ChannelType.Conductivity2,
                                   new GraphSetting { DefaultValue = DefaultChannelFillBrush }
                               },
                               {
                                   "GraphDefaultChannelLineStyle" + ChannelType.Conductivity3,
                                   new GraphSetting { DefaultValue = DefaultChannelFillBrush }
                               },
                               {
                                   "GraphDefaultChannelLineStyle" + ChannelType.Conductivity4,
                                   new GraphSetting { DefaultValue = DefaultChannelFillBrush }
                               },
                               {
                                   "GraphDefaultChannelLineStyle" + ChannelType.Distance1,
                                   new GraphSetting { DefaultValue = DefaultChannelFillBrush }
                               },
                               {
                                   "GraphDefaultChannelLineStyle" + ChannelType.Distance2,
                                   new GraphSetting { DefaultValue = DefaultChannelFillBrush }
                               },
                               {
                                   "GraphDefaultChannelLineStyle" + ChannelType.Distance3,
                                   new GraphSetting { DefaultValue = DefaultChannelFillBrush }
                               },
                               {
                                   "GraphDefaultChannelLineStyle" + ChannelType.Distance4,
                                   new GraphSetting { DefaultValue = DefaultChannelFillBrush }
                               },
                               {
                                   "GraphDefaultChannelLineStyle" + ChannelType.MinimumDistance1,
                                   new GraphSetting { DefaultValue = DefaultChannelFillBrush }
                               },
                               {
                                   "GraphDefaultChannelLineStyle" + ChannelType.MinimumDistance2,
                                   new GraphSetting { DefaultValue = DefaultChannelFillBrush }
                               },
                               {
                                   "GraphDefaultChannelLineStyle" + ChannelType.MinimumDistance3,
                                   new GraphSetting { DefaultValue = DefaultChannelFillBrush }
                               },
                               {
                                   "GraphDefaultChannelLineStyle" + ChannelType.MinimumDistance4,
                                   new GraphSetting { DefaultValue = DefaultChannelFillBrush }
                               },
                               {
                                   "GraphDefaultChannelLineStyle" + ChannelType.MaximumDistance1,
                                   new GraphSetting { DefaultValue = DefaultChannelFillBrush }
                               },
                               {
                                   "GraphDefaultChannelLineStyle" + ChannelType.MaximumDistance2,
                                   new GraphSetting { DefaultValue = DefaultChannelFillBrush }
                               },
                               {
                                   "GraphDefaultChannelLineStyle" + ChannelType.MaximumDistance3,
                                   new GraphSetting { DefaultValue = DefaultChannelFillBrush }
                               },
                               {
                                   "GraphDefaultChannelLineStyle" + ChannelType.MaximumDistance4,
                                   new GraphSetting { DefaultValue = DefaultChannelFillBrush }
                               },
                               {
                                   "GraphDefaultChannelLineStyle" + ChannelType.DistanceReadingCount1,
                                   new GraphSetting { DefaultValue = DefaultChannelFillBrush }
                               },
                               {
                                   "GraphDefaultChannelLineStyle" + ChannelType.DistanceReadingCount2,
                                   new GraphSetting { DefaultValue = DefaultChannelFillBrush }
                               },
                               {
                                   "GraphDefaultChannelLineStyle" + ChannelType.DistanceReadingCount3,
                                   new GraphSetting { DefaultValue = DefaultChannelFillBrush }
                               },
                               {
                                   "GraphDefaultChannelLineStyle" + ChannelType.DistanceReadingCount4,
                                   new GraphSetting { DefaultValue = DefaultChannelFillBrush }
                               },
                               {
                                   "GraphDefaultChannelLineStyle" + ChannelType.NOS1,
                                   new GraphSetting { DefaultValue = DefaultChannelFillBrush }
                               },
                               {
                                   "GraphDefaultChannelLineStyle" + ChannelType.NOS2,
                                   new GraphSetting { DefaultValue = DefaultChannelFillBrush }
                               },
                               {
                                   "GraphDefaultChannelLineStyle" + ChannelType.NOS3,
                                   new GraphSetting { DefaultValue = DefaultChannelFillBrush }
                               },
                               {
                                   "GraphDefaultChannelLineStyle" + ChannelType.NOS4,
                                   new GraphSetting { DefaultValue = DefaultChannelFillBrush }
                               },
                               {
                                   "GraphDefaultChannelLineStyle" + ChannelType.PMR1,
                                   new GraphSetting { DefaultValue = DefaultChannelFillBrush }
                               },
                               {
                                   "GraphDefaultChannelLineStyle" + ChannelType.PMR2,
                                   new GraphSetting { DefaultValue = DefaultChannelFillBrush }
                               },
                               {
                                   "GraphDefaultChannelLineStyle" + ChannelType.PMR3,
                                   new GraphSetting { DefaultValue = DefaultChannelFillBrush }
                               },
                               {
                                   "GraphDefaultChannelLineStyle" + ChannelType.PMR4,
                                   new GraphSetting { DefaultValue = DefaultChannelFillBrush }
                               },
                               {
                                   "GraphDefaultChannelLineStyle" + ChannelType.Rain1,
                                   new GraphSetting { DefaultValue = DefaultChannelFillBrush }
                               },
                               {
                                   "GraphDefaultChannelLineStyle" + ChannelType.Rain2,
                                   new GraphSetting { DefaultValue = DefaultChannelFillBrush }
                               },
                               {
                                   "GraphDefaultChannelLineStyle" + ChannelType.Rain3,
                                   new GraphSetting { DefaultValue = DefaultChannelFillBrush }
                               },
                               {
                                   "GraphDefaultChannelLineStyle" + ChannelType.Rain4,
                                   new GraphSetting { DefaultValue = DefaultChannelFillBrush }
                               },
                               {
                                   "GraphDefaultChannelLineStyle" + ChannelType.PH1,
                                   new GraphSetting { DefaultValue = DefaultChannelFillBrush }
                               },
                               {
                                   "GraphDefaultChannelLineStyle" + ChannelType.PH2,
                                   new GraphSetting { DefaultValue = DefaultChannelFillBrush }
                               },
                               {
                                   "GraphDefaultChannelLineStyle" + ChannelType.PH3,
                                   new GraphSetting { DefaultValue = DefaultChannelFillBrush }
                               },
                               {
                                   "GraphDefaultChannelLineStyle" + ChannelType.PH4,
                                   new GraphSetting { DefaultValue = DefaultChannelFillBrush }
                               },
                               {
                                   "GraphDefaultChannelLineStyle" + ChannelType.ProcessTemperature,
                                   new GraphSetting { DefaultValue = DefaultChannelFillBrush }
                               },
                               {
                                   "GraphDefaultChannelLineStyle" + ChannelType.Input1,
                                   new GraphSetting { DefaultValue = DefaultChannelFillBrush }
                               },
                               {
                                   "GraphDefaultChannelLineStyle" + ChannelType.Input2,
                                   new GraphSetting { DefaultValue = DefaultChannelFillBrush }
                               },
                               {
                                   "GraphDefaultChannelLineStyle" + ChannelType.Input3,
                                   new GraphSetting { DefaultValue = DefaultChannelFillBrush }
                               },
                               {
                                   "GraphDefaultChannelLineStyle" + ChannelType.Input4,
                                   new GraphSetting { DefaultValue = DefaultChannelFillBrush }
                               },
                               {
                                   "GraphDefaultChannelLineStyle" + ChannelType.Input5,
                                   new GraphSetting { DefaultValue = DefaultChannelFillBrush }
                               },
                               {
                                   "GraphDefaultChannelLineStyle" + ChannelType.Input6,
                                   new GraphSetting { DefaultValue = DefaultChannelFillBrush }
                               },
                               {
                                   "GraphDefaultChannelLineStyle" + ChannelType.Input7,
                                   new GraphSetting { DefaultValue = DefaultChannelFillBrush }
                               },
                               {
                                   "GraphDefaultChannelLineStyle" + ChannelType.OxidationReductionPotential,
                                   new GraphSetting { DefaultValue = DefaultChannelFillBrush }
                               },
                               {
                                   "GraphDefaultChannelLineStyle" + ChannelType.RefrigeratorTemperature,
                                   new GraphSetting { DefaultValue = DefaultChannelFillBrush }
                               },
                               {
                                   "GraphDefaultChannelLineStyle" + ChannelType.DissolvedOxygen,
                                   new GraphSetting { DefaultValue = DefaultChannelFillBrush }
                               },
                               {
                                   "GraphDefaultChannelLineStyle" + ChannelType.DissolvedOxygenTemperature,
                                   new GraphSetting { DefaultValue = DefaultChannelFillBrush }
                               },
                               {
                                   "GraphDefaultChannelLineStyle" + ChannelType.ConductivityTemperature,
                                   new GraphSetting { DefaultValue = DefaultChannelFillBrush }
                               },
                               {
                                   "GraphDefaultChannelLineStyle" + ChannelType.Gain1,
                                   new GraphSetting { DefaultValue = DefaultChannelFillBrush }
                               },
                               {
                                   "GraphDefaultChannelLineStyle" + ChannelType.Gain2,
                                   new GraphSetting { DefaultValue = DefaultChannelFillBrush }
                               },
                               {
                                   "GraphDefaultChannelLineStyle" + ChannelType.Gain3,
                                   new GraphSetting { DefaultValue = DefaultChannelFillBrush }
                               },
                               {
                                   "GraphDefaultChannelLineStyle" + ChannelType.Gain4,
                                   new GraphSetting { DefaultValue = DefaultChannelFillBrush }
                               },
                               {
                                   "GraphDefaultChannelLineStyle" + ChannelType.MeasurementFlag1,
                                   new GraphSetting { DefaultValue = DefaultChannelFillBrush }
                               },
                               {
                                   "GraphDefaultChannelLineStyle" + ChannelType.MeasurementFlag2,
                                   new GraphSetting { DefaultValue = DefaultChannelFillBrush }
                               },
                               {
                                   "GraphDefaultChannelLineStyle" + ChannelType.MeasurementFlag3,
                                   new GraphSetting { DefaultValue = DefaultChannelFillBrush }
                               },
                               {
                                   "GraphDefaultChannelLineStyle" + ChannelType.MeasurementFlag4,
                                   new GraphSetting { DefaultValue = DefaultChannelFillBrush }
                               },
                               {
                                   "GraphDefaultChannelLineStyle" + ChannelType.PointVelocity1,
                                   new GraphSetting { DefaultValue = DefaultChannelFillBrush }
                               },
                               {
                                   "GraphDefaultChannelLineStyle" + ChannelType.PointVelocity2,
                                   new GraphSetting { DefaultValue = DefaultChannelFillBrush }
                               },
                               {
                                   "GraphDefaultChannelLineStyle" + ChannelType.PointVelocity3,
                                   new GraphSetting { DefaultValue = DefaultChannelFillBrush }
                               },
                               {
                                   "GraphDefaultChannelLineStyle" + ChannelType.PointVelocity4,
                                   new GraphSetting { DefaultValue = DefaultChannelFillBrush }
                               },
                               {
                                   "GraphDefaultChannelLineStyle" + ChannelType.RawLevel1,
                                   new GraphSetting { DefaultValue = DefaultChannelFillBrush }
                               },
                               {
                                   "GraphDefaultChannelLineStyle" + ChannelType.RawLevel2,
                                   new GraphSetting { DefaultValue = DefaultChannelFillBrush }
                               },
                               {
                                   "GraphDefaultChannelLineStyle" + ChannelType.RawLevel3,
                                   new GraphSetting { DefaultValue = DefaultChannelFillBrush }
                               },
                               {
                                   "GraphDefaultChannelLineStyle" + ChannelType.RawLevel4,
                                   new GraphSetting { DefaultValue = DefaultChannelFillBrush }
                               },
                               {
                                   "GraphDefaultChannelLineStyle" + ChannelType.PHOrp1,
                                   new GraphSetting { DefaultValue = DefaultChannelFillBrush }
                               },
                               {
                                   "GraphDefaultChannelLineStyle" + ChannelType.PHOrp2,
                                   new GraphSetting { DefaultValue = DefaultChannelFillBrush }
                               },
                               {
                                   "GraphDefaultChannelLineStyle" + ChannelType.PHOrp3,
                                   new GraphSetting { DefaultValue = DefaultChannelFillBrush }
                               },
                               {
                                   "GraphDefaultChannelLineStyle" + ChannelType.PHOrp4,
                                   new GraphSetting { DefaultValue = DefaultChannelFillBrush }
                               },
                               {
                                   "GraphDefaultChannelLineStyle" + ChannelType.InputChannelA1,
                                   new GraphSetting { DefaultValue = DefaultChannelFillBrush }
                               },
                               {
                                   "GraphDefaultChannelLineStyle" + ChannelType.InputChannelA2,
                                   new GraphSetting { DefaultValue = DefaultChannelFillBrush }
                               },
                               {
                                   "GraphDefaultChannelLineStyle" + ChannelType.InputChannelA3,
                                   new GraphSetting { DefaultValue = DefaultChannelFillBrush }
                               },
                               {
                                   "GraphDefaultChannelLineStyle" + ChannelType.InputChannelA4,
                                   new GraphSetting { DefaultValue = DefaultChannelFillBrush }
                               },
                               {
                                   "GraphDefaultChannelLineStyle" + ChannelType.InputChannelB1,
                                   new GraphSetting { DefaultValue = DefaultChannelFillBrush }
                               },
                               {
                                   "GraphDefaultChannelLineStyle" + ChannelType.InputChannelB2,
                                   new GraphSetting { DefaultValue = DefaultChannelFillBrush }
                               },
                               {
                                   "GraphDefaultChannelLineStyle" + ChannelType.InputChannelB3,
                                   new GraphSetting { DefaultValue = DefaultChannelFillBrush }
                               },
                               {
                                   "GraphDefaultChannelLineStyle" + ChannelType.InputChannelB4,
                                   new GraphSetting { DefaultValue = DefaultChannelFillBrush }
                               },
                               {
                                   "GraphDefaultChannelLineStyle" + ChannelType.InputChannelC1,
                                   new GraphSetting { DefaultValue = DefaultChannelFillBrush }
                               },
                               {
                                   "GraphDefaultChannelLineStyle" + ChannelType.InputChannelC2,
                                   new GraphSetting { DefaultValue = DefaultChannelFillBrush }
                               },
                               {
                                   "GraphDefaultChannelLineStyle" + ChannelType.InputChannelC3,
                                   new GraphSetting { DefaultValue = DefaultChannelFillBrush }
                               },
                               {
                                   "GraphDefaultChannelLineStyle" + ChannelType.InputChannelC4,
                                   new GraphSetting { DefaultValue = DefaultChannelFillBrush }
                               },
                               {
                                   "GraphDefaultChannelLineStyle" + ChannelType.InputChannelD1,
                                   new GraphSetting { DefaultValue = DefaultChannelFillBrush }
                               },
                               {
                                   "GraphDefaultChannelLineStyle" + ChannelType.InputChannelD2,
                                   new GraphSetting { DefaultValue = DefaultChannelFillBrush }
                               },
                               {
                                   "GraphDefaultChannelLineStyle" + ChannelType.InputChannelD3,
                                   new GraphSetting { DefaultValue = DefaultChannelFillBrush }
                               },
                               {
                                   "GraphDefaultChannelLineStyle" + ChannelType.InputChannelD4,
                                   new GraphSetting { DefaultValue = DefaultChannelFillBrush }
                               },
                               {
                                   "GraphDefaultChannelLineStyle" + ChannelType.InputChannelE1,
                                   new GraphSetting { DefaultValue = DefaultChannelFillBrush }
                               },
                               {
                                   "GraphDefaultChannelLineStyle" + ChannelType.InputChannelE2,
                                   new GraphSetting { DefaultValue = DefaultChannelFillBrush }
                               },
                               {
                                   "GraphDefaultChannelLineStyle" + ChannelType.InputChannelE3,
                                   new GraphSetting { DefaultValue = DefaultChannelFillBrush }
                               },
                               {
                                   "GraphDefaultChannelLineStyle" + ChannelType.InputChannelE4,
                                   new GraphSetting { DefaultValue = DefaultChannelFillBrush }
                               },
                               {
                                   "GraphDefaultChannelLineStyle" + ChannelType.InputChannelF1,
                                   new GraphSetting { DefaultValue = DefaultChannelFillBrush }
                               },
                               {
                                   "GraphDefaultChannelLineStyle" + ChannelType.InputChannelF2,
                                   new GraphSetting { DefaultValue = DefaultChannelFillBrush }
                               },
                               {
                                   "GraphDefaultChannelLineStyle" + ChannelType.InputChannelF3,
                                   new GraphSetting { DefaultValue = DefaultChannelFillBrush }
                               },
                               {
                                   "GraphDefaultChannelLineStyle" + ChannelType.InputChannelF4,
                                   new GraphSetting { DefaultValue = DefaultChannelFillBrush }
                               },
                               {
                                   "GraphDefaultChannelLineStyle" + ChannelType.InputChannelG1,
                                   new GraphSetting { DefaultValue = DefaultChannelFillBrush }
                               },
                               {
                                   "GraphDefaultChannelLineStyle" + ChannelType.InputChannelG2,
                                   new GraphSetting { DefaultValue = DefaultChannelFillBrush }
                               },
                               {
                                   "GraphDefaultChannelLineStyle" + ChannelType.InputChannelG3,
                                   new GraphSetting { DefaultValue = DefaultChannelFillBrush }
                               },
                               {
                                   "GraphDefaultChannelLineStyle" + ChannelType.InputChannelG4,
                                   new GraphSetting { DefaultValue = DefaultChannelFillBrush }
                               },
                               {
                                   "GraphDefaultChannelLineStyle" + ChannelType.Power9xx1,
                                   new GraphSetting { DefaultValue = DefaultChannelFillBrush }
                               },
                               {
                                   "GraphDefaultChannelLineStyle" + ChannelType.Power9xx2,
                                   new GraphSetting { DefaultValue = DefaultChannelFillBrush }
                               },
                               {
                                   "GraphDefaultChannelLineStyle" + ChannelType.Power9xx3,
                                   new GraphSetting { DefaultValue = DefaultChannelFillBrush }
                               },
                               {
                                   "GraphDefaultChannelLineStyle" + ChannelType.Power9xx4,
                                   new GraphSetting { DefaultValue = DefaultChannelFillBrush }
                               },
                               {
                                   "GraphDefaultChannelLineStyle" + ChannelType.RawVelocity1,
                                   new GraphSetting { DefaultValue = DefaultChannelFillBrush }
                               },
                               {
                                   "GraphDefaultChannelLineStyle" + ChannelType.RawVelocity2,
                                   new GraphSetting { DefaultValue = DefaultChannelFillBrush }
                               },
                               {
                                   "GraphDefaultChannelLineStyle" + ChannelType.RawVelocity3,
                                   new GraphSetting { DefaultValue = DefaultChannelFillBrush }
                               },
                               {
                                   "GraphDefaultChannelLineStyle" + ChannelType.RawVelocity4,
                                   new GraphSetting { DefaultValue = DefaultChannelFillBrush }
                               },
                               {
                                   "GraphDefaultChannelLineStyle" + ChannelType.BestScale1,
                                   new GraphSetting { DefaultValue = DefaultChannelFillBrush }
                               },
                               {
                                   "GraphDefaultChannelLineStyle" + ChannelType.BestScale2,
                                   new GraphSetting { DefaultValue = DefaultChannelFillBrush }
                               },
                               {
                                   "GraphDefaultChannelLineStyle" + ChannelType.BestScale3,
                                   new GraphSetting { DefaultValue = DefaultChannelFillBrush }
                               },
                               {
                                   "GraphDefaultChannelLineStyle" + ChannelType.BestScale4,
                                   new GraphSetting { DefaultValue = DefaultChannelFillBrush }
                               },
                               {
                                   "GraphDefaultChannelLineStyle" + ChannelType.Quality1,
                                   new GraphSetting { DefaultValue = DefaultChannelFillBrush }
                               },
                               {
                                   "GraphDefaultChannelLineStyle" + ChannelType.Quality2,
                                   new GraphSetting { DefaultValue = DefaultChannelFillBrush }
                               },
                               {
                                   "GraphDefaultChannelLineStyle" + ChannelType.Quality3,
                                   new GraphSetting { DefaultValue = DefaultChannelFillBrush }
                               },
                               {
                                   "GraphDefaultChannelLineStyle" + ChannelType.Quality4,
                                   new GraphSetting { DefaultValue = DefaultChannelFillBrush }
                               },
                               {
                                   "GraphDefaultChannelLineStyle" + ChannelType.CabinetTemperature,
                                   new GraphSetting { DefaultValue = DefaultChannelFillBrush }
                               },
                               {
                                   "GraphDefaultChannelLineStyle" + ChannelType.Bins1,
                                   new GraphSetting { DefaultValue = DefaultChannelFillBrush }
                               },
                               {
                                   "GraphDefaultChannelLineStyle" + ChannelType.Bins2,
                                   new GraphSetting { DefaultValue = DefaultChannelFillBrush }
                               },
                               {
                                   "GraphDefaultChannelLineStyle" + ChannelType.Bins3,
                                   new GraphSetting { DefaultValue = DefaultChannelFillBrush }
                               },
                               {
                                   "GraphDefaultChannelLineStyle" + ChannelType.Bins4,
                                   new GraphSetting { DefaultValue = DefaultChannelFillBrush }
                               },
                               {
                                   "GraphDefaultChannelLineStyle" + ChannelType.LevelA,
                                   new GraphSetting { DefaultValue = DefaultChannelFillBrush }
                               },
                               {
                                   "GraphDefaultChannelLineStyle" + ChannelType.LevelB,
                                   new GraphSetting { DefaultValue = DefaultChannelFillBrush }
                               },
                               {
                                   "GraphDefaultChannelLineStyle" + ChannelType.VelocityA,
                                   new GraphSetting { DefaultValue = DefaultChannelFillBrush }
                               },
                               {
                                   "GraphDefaultChannelLineStyle" + ChannelType.VelocityB,
                                   new GraphSetting { DefaultValue = DefaultChannelFillBrush }
                               },
                               {
                                   "GraphDefaultChannelLineStyle" + ChannelType.FlowA,
                                   new GraphSetting { DefaultValue = DefaultChannelFillBrush }
                               },
                               {
                                   "GraphDefaultChannelLineStyle" + ChannelType.FlowB,
                                   new GraphSetting { DefaultValue = DefaultChannelFillBrush }
                               },
                               {
                                   "GraphDefaultChannelLineStyle" + ChannelType.TemperatureA,
                                   new GraphSetting { DefaultValue = DefaultChannelFillBrush }
                               },
                               {
                                   "GraphDefaultChannelLineStyle" + ChannelType.TemperatureB,
                                   new GraphSetting { DefaultValue = DefaultChannelFillBrush }
                               },
                               {
                                   "GraphDefaultChannelLineStyle" + ChannelType.PHOrpA,
                                   new GraphSetting { DefaultValue = DefaultChannelFillBrush }
                               },
                               {
                                   "GraphDefaultChannelLineStyle" + ChannelType.PHOrpB,
                                   new GraphSetting { DefaultValue = DefaultChannelFillBrush }
                               },
                               {
                                   "GraphDefaultChannelLineStyle" + ChannelType.LevelIn,
                                   new GraphSetting { DefaultValue = DefaultChannelFillBrush }
                               },
                               {
                                   "GraphDefaultChannelLineStyle" + ChannelType.VelocityIn,
                                   new GraphSetting { DefaultValue = DefaultChannelFillBrush }
                               },
                               {
                                   "GraphDefaultChannelLineStyle" + ChannelType.FlowIn,
                                   new GraphSetting { DefaultValue = DefaultChannelFillBrush }
                               },
                               {
                                   "GraphDefaultChannelLineStyle" + ChannelType.TemperatureIn,
                                   new GraphSetting { DefaultValue = DefaultChannelFillBrush }
                               },
                               {
                                   "GraphDefaultChannelLineStyle" + ChannelType.PHOrpIn,
                                   new GraphSetting { DefaultValue = DefaultChannelFillBrush }
                               },
                               {
                                   "GraphDefaultChannelLineStyle" + ChannelType.VolumeIn,
                                   new GraphSetting { DefaultValue = DefaultChannelFillBrush }
                               },


                               // Graph Subtitle Option 
                               {
                                   "GraphSubtitleOption",
                                   new GraphSetting { DefaultValue = "Blank" }
                               },

                               // Graph Title Option
                               {
                                   "GraphTitleOption",
                                   new GraphSetting { DefaultValue = "SiteId" }
                               },

                               // Graph Custom Subtitle
                               {
                                   "GraphCustomSubtitle",
                                   new GraphSetting { DefaultValue = string.Empty }
                               },

                               // Graph Custom Title
                               {
                                   "GraphCustomTitle",
                                   new GraphSetting { DefaultValue = string.Empty }
                               },

                               // Graph Show X Axis Grid Lines
                               {
                                   "GraphShowXAxisGridLines",
                                   new GraphSetting { DefaultValue = True }
                               },

                               // Graph Show Y Axis Grid Lines
                               {
                                   "GraphShowYAxisGridLines",
                                   new GraphSetting { DefaultValue = True }
                               },

                               // Graph Scatter Plot Point Color
                               { 
                                   "GraphScatterPlotPointColor", 
                                   new GraphSetting { DefaultValue = "Red" } 
                               }
                           };

            // Channel types from PowerSupply upward that have no entries above get the same
            // defaults, so every one of them has its three entries.
            foreach (ChannelType channelType in Enum.GetValues(typeof(ChannelType)))
            {
                // Only the colour key is tested, so the three lists above must cover the same
                // members. A member with a colour entry but no line-style or fill-brush entry is
                // skipped here and later makes ValidateGraphApplicationSettings throw
                // KeyNotFoundException. A member with a fill-brush entry but no colour entry makes
                // the first Add below throw ArgumentException. The >= test compares the enum's
                // underlying values, so members numbered below PowerSupply get no entries.
                if (channelType >= ChannelType.PowerSupply && !Settings.ContainsKey("GraphDefaultChannelColor" + channelType))
                {
                    // Added in the same prefix order as the lists above; the fill brush takes the
                    // "Solid" constant.
                    Settings.Add("GraphDefaultChannelFillBrush" + channelType, new GraphSetting { DefaultValue = DefaultChannelFillBrush });
                    // The colour continues the cycle from where the listed entries left the shared
                    // counter, so two unlisted members that follow each other get consecutive
                    // names from DefaultColors, such as Blue then Indigo.
                    Settings.Add("GraphDefaultChannelColor" + channelType, new GraphSetting { DefaultValue = GetDefaultChannelColor() });
                    // The line style, like the fill brush, defaults to the "Solid" constant.
                    Settings.Add("GraphDefaultChannelLineStyle" + channelType, new GraphSetting { DefaultValue = DefaultChannelFillBrush });
                }
            }
        }

        /// <summary>
        /// Reads every key of the table from the store. It sets no properties, so UpdateSettings
        /// must follow before bindings see the loaded values, and ValidateGraphApplicationSettings
        /// should run in between because the values read here are not checked.
        /// </summary>
        public void LoadGraphApplicationSettings()
        {
            // Only the GraphSetting objects are changed, not the dictionary itself, so writing to
            // them while iterating Settings is allowed.
            foreach (var key in Settings)
            {
                // The raw store value is kept as OriginalValue even when it is null or would fail
                // validation. SaveApplicationSettings later compares against it to decide whether
                // the store needs saving, so a corrected value counts as a change.
                key.Value.OriginalValue = ApplicationSettings[key.Key];
                // ?? replaces only null. A stored empty GraphCustomTitle stays empty, while a
                // GraphTitleOption for which the store gives null becomes "SiteId". A stored
                // colour name such as "Purple" is kept here and is only replaced if validation
                // finds it missing from Color.Colors.
                key.Value.CurrentValue = key.Value.OriginalValue ?? key.Value.DefaultValue;
            }
        }

        /// <summary>
        /// Replaces each current value that fails its lookup with that entry's default. It reads
        /// only CurrentValue, so LoadGraphApplicationSettings must run first. Defaults are assigned
        /// without being checked again. The custom title and subtitle texts are not checked at all,
        /// so any stored text passes through unchanged.
        /// </summary>
        public void ValidateGraphApplicationSettings()
        {
            // currentSetting is reused for each entry in turn. The lambdas capture the variable,
            // but Exists runs them at once, so each check reads the entry assigned just before it.
            var currentSetting = Settings["GraphSubtitleOption"];
            // The value must equal, case-sensitively, the Key of an option in
            // AllGraphTitleOptions. For example, "Custom" passes when an option has that key,
            // while "custom" fails and is replaced.
            if (GraphTitleOption.AllGraphTitleOptions.Exists(item => item.Key == currentSetting.CurrentValue) == false)
            {
                // An unknown subtitle key falls back to "Blank".
                currentSetting.CurrentValue = currentSetting.DefaultValue;
            }

            // The title option is checked the same way as the subtitle option.
            currentSetting = Settings["GraphTitleOption"];
            if (GraphTitleOption.AllGraphTitleOptions.Exists(item => item.Key == currentSetting.CurrentValue) == false)
            {
                // An unknown title key falls back to "SiteId".
                currentSetting.CurrentValue = currentSetting.DefaultValue;
            }

            currentSetting = Settings["GraphShowXAxisGridLines"];
            // Anything other than the exact texts "True" and "False" fails, for example "true",
            // "1" or an empty string, and becomes the default "True".
            if ((currentSetting.CurrentValue != True) && (currentSetting.CurrentValue != False))
            {
                // After this the X grid-line entry holds one of the two flag texts, which
                // UpdateSettings turns into a boolean.
                currentSetting.CurrentValue = currentSetting.DefaultValue;
            }

            currentSetting = Settings["GraphShowYAxisGridLines"];
            // Same two-text rule for the Y axis entry.
            if ((currentSetting.CurrentValue != True) && (currentSetting.CurrentValue != False))
            {
                // A rejected Y axis value also becomes "True".
                currentSetting.CurrentValue = currentSetting.DefaultValue;
            }

            // Covers every enum member from PowerSupply upward, the same range the fallback loop
            // in InitializeGraphSettings fills, so every key looked up below exists in the table.
            foreach (var item in from ChannelType item in Enum.GetValues(typeof(ChannelType)) 
                                 where item >= ChannelType.PowerSupply 
                                 select item)
            {
                // The colour, line-style and fill-brush entries of one member are checked
                // together.
                currentSetting = Settings["GraphDefaultChannelColor" + item];
                // Colour names are looked up as keys of Color.Colors. A name it lacks is replaced
                // by that channel's own default from the seven-colour cycle, for example "Red" for
                // PowerSupply on the first build in a process.
                if (Color.Colors.ContainsKey(currentSetting.CurrentValue) == false)
                {
                    currentSetting.CurrentValue = currentSetting.DefaultValue;
                }

                // Line styles are checked against LineStyle.LineStyles.
                currentSetting = Settings["GraphDefaultChannelLineStyle" + item];
                if (LineStyle.LineStyles.ContainsKey(currentSetting.CurrentValue) == false)
                {
                    // A rejected line style falls back to the "Solid" text.
                    currentSetting.CurrentValue = currentSetting.DefaultValue;
                }

                // Fill brushes are checked against GraphBrush.GraphBrushes.
                currentSetting = Settings["GraphDefaultChannelFillBrush" + item];
                if (GraphBrush.GraphBrushes.ContainsKey(currentSetting.CurrentValue) == false)
                {
                    // A rejected fill brush also falls back to "Solid".
                    currentSetting.CurrentValue = currentSetting.DefaultValue;
                }
            }

            // The scatter colour uses the same Color.Colors lookup as the channel colours.
            // UpdateSettings later reads Color.Colors with this value directly, so the lookup is
            // done here first.
            currentSetting = Settings["GraphScatterPlotPointColor"];
            if (Color.Colors.ContainsKey(currentSetting.CurrentValue) == false)
            {
                // A rejected scatter colour falls back to "Red".
                currentSetting.CurrentValue = currentSetting.DefaultValue;
            }
        }

        /// <summary>
        /// Copies the current table values into the bound properties. Each setter ignores an
        /// unchanged value, so calling this again when nothing has changed raises no events. It
        /// expects validated values: both option keys must match an option, and the scatter colour
        /// must be a key of Color.Colors.
        /// </summary>
        public void UpdateSettings()
        {
            // The custom texts are assigned before the options, so when TitleOption or
            // SubtitleOption notify, the matching custom text already holds its stored value.
            CustomSubtitle = Settings["GraphCustomSubtitle"].CurrentValue;
            CustomTitle = Settings["GraphCustomTitle"].CurrentValue;

            // Find returns the first option whose key matches, or null if none does. After
            // validation a match exists unless the default key itself is missing from the list.
            SubtitleOption = GraphTitleOption.AllGraphTitleOptions.Find(item => item.Key ==
                                                                             Settings["GraphSubtitleOption"].
                                                                                 CurrentValue);

            // The title option is resolved the same way; through the setter this also updates
            // IsCustomTitle.
            TitleOption = GraphTitleOption.AllGraphTitleOptions.Find(item => item.Key ==
                                                                      Settings["GraphTitleOption"].CurrentValue);

            // Only the exact text "True" gives true. Validation has already reduced the entry to
            // "True" or "False", so "False" gives false.
            ShowXAxisGridLines = Settings["GraphShowXAxisGridLines"].CurrentValue == True;
            // The Y axis flag is converted the same way.
            ShowYAxisGridLines = Settings["GraphShowYAxisGridLines"].CurrentValue == True;

            // Set the scatter plot point color
            ScatterPlotPointColor = Color.Colors[Settings["GraphScatterPlotPointColor"].CurrentValue];
        }

        /// <summary>
        /// The reverse of UpdateSettings: copies property values into CurrentValue without touching
        /// OriginalValue or the store. Property edits therefore reach the store only when
        /// SaveApplicationSettings runs afterwards, and RestoreOriginalSettings can still undo
        /// them. The channel colour, line-style and fill-brush entries are not touched, and nothing
        /// written here is validated.
        /// </summary>
        public void RetrieveSettings()
        {
            // A null CustomSubtitle is stored as null; if the store hands it back as null on the
            // next load, ?? turns it into the empty default.
            Settings["GraphCustomSubtitle"].CurrentValue = CustomSubtitle;
            // The custom title is copied back as it is.
            Settings["GraphCustomTitle"].CurrentValue = CustomTitle;
            // Reads SubtitleOption.Key, so this throws NullReferenceException if SubtitleOption is
            // null.
            Settings["GraphSubtitleOption"].CurrentValue = SubtitleOption.Key;
            // The same applies to TitleOption; the key written is the one UpdateSettings uses to
            // find the option again.
            Settings["GraphTitleOption"].CurrentValue = TitleOption.Key;
            // The boolean becomes the exact "True" or "False" text that validation accepts, so
            // this entry stays valid on the next load.
            Settings["GraphShowXAxisGridLines"].CurrentValue = ShowXAxisGridLines ? True : False;
            // The Y axis flag is converted to the same two texts.
            Settings["GraphShowYAxisGridLines"].CurrentValue = ShowYAxisGridLines ? True : False;

            // Get the new scatter plot point color
            var scatterPlotPointColor = Color.AllColors.FirstOrDefault(c => c == ScatterPlotPointColor);
            // FirstOrDefault gives null when no colour in Color.AllColors compares equal to the
            // current one; the name "Black" is stored in that case, otherwise the matching
            // colour's Key. This name is not validated here.
            Settings["GraphScatterPlotPointColor"].CurrentValue = 
                scatterPlotPointColor == null ? "Black" : scatterPlotPointColor.Key;
        }

        /// <summary>
        /// Returns the next of the seven names and advances the shared counter. Calls 0 to 6 give
        /// Red through Violet, call 7 gives Red again because 7 % 7 = 0, and call 10 gives Green
        /// because 10 % 7 = 3. Count() is the LINQ count of the array, which is 7.
        /// </summary>
        private static string GetDefaultChannelColor()
        {
            // The postfix ++ reads the old index and then increments it, so the very first call
            // uses index 0.
            return DefaultColors[_defaultColorIndex++%DefaultColors.Count()];
        }

        /// <summary>
        /// Discards unsaved changes: sets every CurrentValue back to the OriginalValue recorded by
        /// the last load or save, then refreshes the properties. After the constructor those
        /// originals are the validated values it saved, so the refresh finds valid option keys and
        /// colour names.
        /// </summary>
        public void RestoreOriginalSettings()
        {
            foreach (var key in Settings)
            {
                // Applies to every entry, channel entries included, so changes made directly in
                // the Settings table are reverted too, not only those that came from the
                // properties.
                key.Value.CurrentValue = key.Value.OriginalValue;
            }

            // Only properties whose value actually differs raise PropertyChanged.
            UpdateSettings();
        }

        /// <summary>
        /// Persists the table and then makes its current values the new restore point for
        /// RestoreOriginalSettings. Values are written as they are: this method neither validates
        /// nor reads the properties, so RetrieveSettings must run first for property edits to be
        /// included.
        /// </summary>
        public void SaveApplicationSettings()
        {
            foreach (var key in Settings)
            {
                // Every key is written, changed or not, and these writes happen before the
                // decision whether to call SaveSettings.
                ApplicationSettings[key.Key] = key.Value.CurrentValue;
            }

            // string != compares contents. A value read as "Blue" and still "Blue" counts as
            // unchanged. A GraphTitleOption for which the store gave null and which now holds
            // "SiteId" counts as changed, so a run where the store had nothing for a key leads to
            // a save.
            if (Settings.Values.Any(item => item.CurrentValue != item.OriginalValue))
            {
                // SaveSettings runs at most once per call, and not at all when every value matches
                // what was last read or saved.
                ApplicationSettings.SaveSettings();
            }

            // This comes after the save decision; copying first would make every value look
            // unchanged and SaveSettings would never run.
            foreach (var key in Settings)
            {
                // From here on, RestoreOriginalSettings returns to the values just saved, and the
                // next save compares against them.
                key.Value.OriginalValue = key.Value.CurrentValue;
            }
        }

        /// <summary>
        /// Raises PropertyChanged with the given name. The setters call it only after writing their
        /// field, so handlers read the new value.
        /// </summary>
        private void OnPropertyChanged(string propertyName)
        {
            // With no subscribers there is nothing to raise; invoking the null delegate would
            // throw NullReferenceException.
            if (PropertyChanged != null)
            {
                // The sender is this instance, and handlers run before the setter returns.
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        #endregion Methods

        #region Classes
        /// <summary>
        /// One entry of the table, holding the three string forms of a setting. Colours, styles,
        /// options and flags are all kept as text; UpdateSettings and RetrieveSettings convert
        /// between that text and the typed properties.
        /// </summary>
        public class GraphSetting
        {
            /// <summary>
            /// The working value. Load fills it, validation or restore resets it, RetrieveSettings
            /// edits it, and SaveApplicationSettings writes it to the store.
            /// </summary>
            public string CurrentValue { get; set; }
            /// <summary>
            /// The value last read from or saved to the store; it is null for a key the store had
            /// nothing for until the first save. It serves both as the change test in
            /// SaveApplicationSettings and as the restore point.
            /// </summary>
            public string OriginalValue { get; set; }
            /// <summary>
            /// The fallback set once per InitializeGraphSettings call; it is used when the store
            /// gives null and when validation rejects the current value.
            /// </summary>
            public string DefaultValue { get; set; }
        }
        #endregion Classes
    }
}
