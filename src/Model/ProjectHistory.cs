/*
 * Entity for one event in a project's history, such as its creation, with a required description
 * of up to 1000 characters. The event time is stored as UTC Unix milliseconds. EventDateLocal
 * converts that value to and from local time for display and forms.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity;
using log4net;
using MCore.Model.DtoAnnotations;
using MCore.Utils;

namespace MyParts.Model 
{
    public class ProjectHistory
    {
        [Key]
        [FormIgnore]
        [Required]
        public int ProjectHistoryID { get; set; }

        [Required]
        [FormIgnore]
        public int ProjectID { get; set; }

        [Required]
        [LabelTextId("LabelProjectHistoryEventType")]
        public ProjectHistoryEventType EventType { get; set; }

        [Required]
        [FormIgnore]
        public long EventDateUtc { get; set; }

        [NotMapped]
        [LabelTextId("LabelProjectHistoryDate")]
        public DateTime EventDateLocal 
        { 
            // A stored 0 reads back as the Unix epoch shifted into the local time zone. The setter
            // converts to UTC first, and ToUniversalTime treats a value of unspecified kind as
            // local.
            get => DateTimeOffset.FromUnixTimeMilliseconds(EventDateUtc).LocalDateTime;
            set => EventDateUtc = new DateTimeOffset(value.ToUniversalTime()).ToUnixTimeMilliseconds();
        }

        [Required]
        [MaxLength(1000)]
        [LabelTextId("LabelProjectHistoryDescription")]
        public string Description { get; set; }
    }
}
