/*
 * Pipe message announcing that the carried job experience was deleted.
 */
using LorviZo.Net.MessagePipe;
using PelvaVo.Models.CvTemplates;

namespace LorviZo.Models;

public record CvJobExperienceDeletedMsg(IJobExperience Experience) : ICtMessage;
