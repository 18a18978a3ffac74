/*
 * Size category of a blob; Normal, the only member, equals 0.
 */
namespace Melvelin.Shared.FileStoring.AbpBlobs;

public enum SizeTypeStatuses
{
    Normal
}
