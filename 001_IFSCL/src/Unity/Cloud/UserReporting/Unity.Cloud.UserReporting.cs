/*
 * Defines the data shapes for user reports: a paged list of report previews, and a measure holding
 * metrics and metadata over a frame range. A UserReportList is filled with previews, then Complete
 * cuts it down to the requested page size; when it cuts entries, it records the continuation token
 * and sets HasMore. UserReportMeasure is a plain value type whose lists stay null until assigned.
 */
namespace Unity.Cloud.UserReporting {
    using System.Collections.Generic;
    
    public class UserReportList {
        private string continuationToken;
        private string error;
        private bool hasMore;
        private List<UserReportPreview> userReportPreviews;
        
        public string Error {
            get {
                return this.error;
            }
            set {
                this.error = value;
            }
        }
        
        /// <summary>
        /// Keeps the first originalLimit previews by removing entries from the end. For example, 12
        /// previews with a limit of 10 loses the last 2, stores the token and sets HasMore to true.
        /// If the count is at or below the limit, nothing changes and HasMore and ContinuationToken
        /// keep their earlier values. A negative limit with any previews empties the list.
        /// </summary>
        public void Complete(int originalLimit, string continuationToken) {
            if (((this.UserReportPreviews.Count > 0) 
                        && (this.UserReportPreviews.Count > originalLimit))) {
                for (
                ; (this.UserReportPreviews.Count > originalLimit); 
                ) {
                    this.UserReportPreviews.RemoveAt((this.UserReportPreviews.Count - 1));
                }
                this.ContinuationToken = continuationToken;
                this.HasMore = true;
            }
        }
        
        /// <summary>
        /// Starting with an empty list lets Complete read Count without a null check, unless the
        /// list is later replaced by null through the setter.
        /// </summary>
        public UserReportList() {
            this.UserReportPreviews = new List<UserReportPreview>();
        }
        
        public List<UserReportPreview> UserReportPreviews {
            get {
                return this.userReportPreviews;
            }
            set {
                this.userReportPreviews = value;
            }
        }
        
        public bool HasMore {
            get {
                return this.hasMore;
            }
            set {
                this.hasMore = value;
            }
        }
        
        public string ContinuationToken {
            get {
                return this.continuationToken;
            }
            set {
                this.continuationToken = value;
            }
        }
    }
    
    /// <summary>
    /// As a struct, a default instance has null Metrics and Metadata and both frame numbers at
    /// zero.
    /// </summary>
    public struct UserReportMeasure {
        private int endFrameNumber;
        
        private List<UserReportNamedValue> metadata;
        
        private List<UserReportMetric> metrics;
        
        private int startFrameNumber;
        
        public List<UserReportMetric> Metrics {
            readonly get {
                return this.metrics;
            }
            set {
                this.metrics = value;
            }
        }
        
        public List<UserReportNamedValue> Metadata {
            readonly get {
                return this.metadata;
            }
            set {
                this.metadata = value;
            }
        }
        
        public int EndFrameNumber {
            readonly get {
                return this.endFrameNumber;
            }
            set {
                this.endFrameNumber = value;
            }
        }
        
        public int StartFrameNumber {
            readonly get {
                return this.startFrameNumber;
            }
            set {
                this.startFrameNumber = value;
            }
        }
    }
}
