/*
 * Names the response states that PlayerInteractionManager switches its response machine between.
 */
namespace ChatterReborn.Data;

public enum VocalResponseType
{
    None,
    Follow,
    Confirmation,
    Closing,
    Opening
}
