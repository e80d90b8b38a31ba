/*
 * An empty public class in the audio namespace, with no members.
 */
namespace Brimerix.Swig.audio {

public class Audio {
}

}
