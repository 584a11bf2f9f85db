/*
 * Each frame rebuilds bloom and vignette settings from the public intensity fields and assigns
 * them to the profile cached from pb, so changes to bloomintensity or vigintensity appear next
 * frame while the other values stay fixed.
 */
using UnityEngine;
using UnityEngine.PostProcessing;

public class postprocesscontrol : MonoBehaviour
{
    public PostProcessingBehaviour pb;
    private PostProcessingProfile pf;
    public float bloomintensity;
    public float vigintensity;

    // Start is called before the first frame update
    void Start()
    {
        // pb must be assigned before Start; the profile is cached once, so assigning a new profile
        // to pb later is not picked up.
        pf = pb.profile;
    }

    // Update is called once per frame
    void Update()
    {

        //Bloom
        var bloom = new BloomModel.Settings();
        bloom.bloom.intensity = bloomintensity;
        bloom.bloom.threshold = 1.0f;
        bloom.bloom.softKnee = 0.5f;
        bloom.bloom.radius = 2.0f;
        // Fields not set above, such as lens dirt, take whatever new Settings() gives rather than
        // the profile's previous values.
        pf.bloom.settings = bloom;

        //Vignette
        var vignette = new VignetteModel.Settings();
        vignette.intensity = vigintensity;
        vignette.center = new Vector2(0.5f,0.5f);
        vignette.smoothness = 1.0f;
        vignette.roundness = 1.0f;
        vignette.color = Color.red;
        pf.vignette.settings = vignette;
    }
}
