/*
 * Template types, where Prisma at 0 is the only member.
 */
namespace PelvaVo.Models.CvTemplates;

public enum CtTemplateType
{
    Prisma = 0,
}
