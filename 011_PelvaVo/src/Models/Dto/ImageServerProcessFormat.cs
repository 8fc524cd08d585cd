/*
 * Image output formats: JPEG 0, PNG 1 and WebP 2.
 */
namespace PelvaVo.Models.Dto;

public enum ImageServerProcessFormat
{
    Jpeg = 0,
    Png = 1,
    WebP = 2
}
