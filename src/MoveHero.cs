/*
 * Moves the hero according to flags on shared scene objects. While Start_bool's y is 1, the hero
 * is pushed right and plays its sound once; otherwise it is parked as a kinematic body 1.6 to the
 * right of starte. Falling below y 0.5 stops the run and flashes the hit overlay, and coming
 * within 1.5 units of exit sets winner's y to 1, which GUI reads as a win. Main must fill the
 * fields before Update runs.
 */
using UnityEngine;

[System.Serializable]
public class MoveHero : MonoBehaviour
{
    private GameObject st_b;
    private GameObject winner;
    private GameObject exit;
    private GameObject starte;
    private GameObject par2;
    private GameObject par3;
    public GUITexture hit;
    private int aud;
    public virtual void Update()
    {
        if (Vector3.Distance(transform.position, exit.transform.position) < 1.5f)
        {
            var _win_pos = winner.transform.position;
            _win_pos.y = 1;
            winner.transform.position = _win_pos;
            audio.Stop();
            // Removing the rigidbody and this script stops all further hero movement for the
            // level.
            Destroy(GetComponent<Rigidbody>());
            Destroy(GetComponent<MoveHero>());
        }

        // A fall sets st_b back to 0, so the stopped branch returns the hero to the start; the
        // ParSyst2 copy spawned here is destroyed after 4 seconds.
        if (transform.position.y < 0.5f)
        {
            var _st_b_pos = st_b.transform.position;
            _st_b_pos.y = 0;
            st_b.transform.position = _st_b_pos;
            var _c = hit.color;
            _c.a = 0.44f;
            hit.color = _c;
            var par_go = Instantiate(par2, transform.position, par2.transform.rotation);
            Destroy(par_go, 4);
        }

        // Fades the overlay by 0.01 alpha per frame, so 0.44 clears in 44 frames.
        if (hit.color.a > 0)
        {
            var _c = hit.color;
            _c.a = hit.color.a - 0.01f;
            hit.color = _c;
        }

        if (st_b.transform.position.y == 1)
        {
            par3.transform.position = transform.position;
            rigidbody.isKinematic = false;
            rigidbody.AddForce(Vector3.right * 200 * Time.deltaTime, ForceMode.Force);
            // aud makes Play happen once per run; the stopped branch clears it.
            if (PlayerPrefs.GetInt("sounds") == 0 && aud == 0)
            {
                audio.Play();
                aud = 1;
            }
        }
        else
        {
            // Parks par3 at y 900 while stopped, and while running it follows the hero.
            var _par3_pos = par3.transform.position;
            _par3_pos.y = 900;
            par3.transform.position = _par3_pos;
            // Places the hero at starte's position, shifted 1.6 on x and with z forced to 0.
            transform.position = starte.transform.position;
            var _pos = transform.position;
            _pos.x = starte.transform.position.x + 1.6f;
            transform.position = _pos;
            _pos = transform.position;
            _pos.z = 0;
            transform.position = _pos;
            rigidbody.isKinematic = true;
            if (PlayerPrefs.GetInt("sounds") == 0)
                audio.Stop();
            aud = 0;
        }
    }

    public virtual void Main()
    {
        st_b = GameObject.Find("Start_bool");
        winner = GameObject.Find("winner");
        exit = GameObject.Find("exit");
        starte = GameObject.Find("starte");
        par2 = GameObject.Find("ParSyst2");
        par3 = GameObject.Find("ParSyst3");
        var _c = hit.color;
        _c.a = 0;
        hit.color = _c;
        hit.guiTexture.pixelInset = new Rect(0, 0, Screen.width, Screen.height);
    }
}
