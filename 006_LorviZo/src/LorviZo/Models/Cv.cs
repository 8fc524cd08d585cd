/*
 * Message records, each an ICtMessage, that carry a job or additional experience with an up/down
 * reordering flag, or report a deletion.
 */
using PelvaVo.Models.CvTemplates;
using LorviZo.Net.MessagePipe;

namespace LorviZo.Models;


public record ReorderJobExperienceMsg( bool IsUp, IJobExperience Experience ) : ICtMessage;
public record CvAdditionalExperienceDeletedMsg( IAdditionalExperience Experience ) : ICtMessage;
public record ReorderAdditionalExperienceMsg( bool IsUp, IAdditionalExperience Experience ) : ICtMessage;
