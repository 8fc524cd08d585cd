/*
 * Client languages implicitly numbered 0 to 8, with English first as the default.
 */
namespace PelvaVo.Services;

public enum ClientLanguage
{
    English,
    French,
    Spanish,
    German,
    Polish,
    Italian,
    Hindi,
    Chinese,
    Portuguese,
}
