namespace DriveTimeApi.Model {
    /// <summary>
    /// Historic Traffic Time Bucket.  How to adjust travel time around when rush hour, off peak and night traffic occurs.
    /// </summary>
    public enum HistoricTrafficTimeBucketOption {
        /// <summary>
        /// None.<br/>
        /// Named NONE in API documentation.<br/>
        /// No addition.
        /// </summary>
        [LocalizedDescription(resourceKeyDesc: "HistoricTrafficTimeBucketOption_None_Text", resourceKeyToolTip: "HistoricTrafficTimeBucketOption_None_ToolTip")]
        None,

        /// <summary>
        /// Morning rush hour peak.<br/>
        /// Named AMPeak in API documentation.<br/>
        /// Add to the traffic congestion costs.
        /// </summary>
        [LocalizedDescription(resourceKeyDesc: "HistoricTrafficTimeBucketOption_AMPeak_Text", resourceKeyToolTip: "HistoricTrafficTimeBucketOption_AMPeak_ToolTip")]
        AMPeak,

        /// <summary>
        /// Evening rush hour peak.<br/>
        /// Named PMPeak in API documentation.<br/>
        /// Add to the traffic congestion costs.
        /// </summary>
        [LocalizedDescription(resourceKeyDesc: "HistoricTrafficTimeBucketOption_PMPeak_Text", resourceKeyToolTip: "HistoricTrafficTimeBucketOption_PMPeak_ToolTip")]
        PMPeak,

        /// <summary>
        /// Off peak.<br/>
        /// Named OffPeak in API documentation.<br/>
        /// Add to the traffic congestion costs.
        /// </summary>
        [LocalizedDescription(resourceKeyDesc: "HistoricTrafficTimeBucketOption_OffPeak_Text", resourceKeyToolTip: "HistoricTrafficTimeBucketOption_OffPeak_ToolTip")]
        OffPeak,

        /// <summary>
        /// Night peak.<br/>
        /// Named Night in API documentation.<br/>
        /// Add to the traffic congestion costs.
        /// </summary>
        [LocalizedDescription(resourceKeyDesc: "HistoricTrafficTimeBucketOption_Night_Text", resourceKeyToolTip: "HistoricTrafficTimeBucketOption_Night_ToolTip")]
        Night
    }
}
