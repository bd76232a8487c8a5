/*
 * Moves a runner character along a Dreamteck spline and keeps a per-level cash count, which it
 * shows as a text label, a fill gauge, a status text and sets of props that are switched on or
 * off. Start puts everything in a waiting state, and PlayGame then starts forward motion. Each
 * frame, Update turns horizontal touch drags into a clamped sideways offset and, until the finish,
 * picks a cash band that decides which bags, CareerMoney props and career costume pieces are
 * shown. OnTriggerEnter reacts to collider tags: cash pickups and arithmetic gates change
 * levelCash, career tags show one outfit and add a fixed bonus, and clothing tags swap entries in
 * Dresses. Coroutines time the particle bursts and the finish sequence, which stops the follower
 * and reports to UiManager.
 */
using System.Collections;
using System.Collections.Generic;
using Dreamteck.Splines;
using UnityEngine;
using UnityEngine.UI;

public class MoneyHoneyPlayer : MonoBehaviour
{
    /// <summary>
    /// Set in Awake, so other scripts reach the player through this field without a scene search.
    /// If a second instance wakes, it replaces the first.
    /// </summary>
    public static MoneyHoneyPlayer instance;

    /// <summary>
    /// Switched off when an obstacle is hit; it is never switched back on here.
    /// </summary>
    public GameObject MoneyParent;

    /// <summary>
    /// Only element 0 is driven here, through its "walk" and "dive" bools.
    /// </summary>
    public Animator[] PlayerAnim;

    /// <summary>
    /// Its followSpeed acts as the switch for forward motion: 0 in Start, on a failing gate and at
    /// the finish, and 8 once play begins or while the player drags.
    /// </summary>
    public SplineFollower spline;

    public GameObject taptostart;

    public GameObject plus2Text;

    public GameObject plus5Text;

    public GameObject plus10Text;

    public GameObject minus10Text;

    public GameObject minus2Text;

    public GameObject minus5Text;

    public GameObject plus20Text;

    public GameObject minus20Text;

    /// <summary>
    /// Clothing slots addressed by fixed index ranges: 0–6 for tags bottom1–bottom7, 23–28 for
    /// top1–top6, 29–32 for shoes1–shoes4 and 33–36 for dress1–dress4. The array therefore needs at
    /// least 37 entries.
    /// </summary>
    public GameObject[] Dresses;

    /// <summary>
    /// Career outfits indexed in tag order: astronaut 0, ceo 1, footballer 2, judge 3, nba 4,
    /// president 5, rapper 6, swat 7, thief 8. A career trigger leaves exactly one of them active.
    /// </summary>
    public GameObject[] otherPlayers;

    /// <summary>
    /// The per-career costume arrays below are toggled by fixed indices (up to 4) in Update's cash
    /// bands. Each band hides pieces and shows others.
    /// </summary>
    public GameObject[] Astronault;

    public GameObject[] CEO;

    public GameObject[] FootballP;

    public GameObject[] Judge;

    public GameObject[] NBA;

    public GameObject[] President;

    public GameObject[] Rapper;

    public GameObject[] Swat;

    public GameObject[] Thief;

    public ParticleSystem cashParticleWin;

    public ParticleSystem cashParticleLoose;

    public ParticleSystem DressChangeParticle;

    public ParticleSystem waterfx;
    public ParticleSystem mudfx;

    public TextMesh statusText;

    public Text totalCash;

    /// <summary>
    /// Update reads indices 0 to 60 directly, so this needs at least 61 entries. Higher cash bands
    /// show a longer prefix of it.
    /// </summary>
    public GameObject[] CareerMoney;

    public GameObject[] bag;

    /// <summary>
    /// Fill grows with levelCash at a rate that changes per band; values above 1 are clamped by
    /// Image, so the gauge reads full.
    /// </summary>
    public Image gaugeImg;

    public int TotalCash;

    /// <summary>
    /// Cash for the current run. It is zeroed in Start and PlayGame, changed by triggers, and can
    /// go negative through gates. Every band check in Update reads it.
    /// </summary>
    public int levelCash;

    public bool isCash;

    public bool allBody;

    public bool firsttouch;

    /// <summary>
    /// Set true when the Finish trigger fires; from then on Update does no touch steering and no
    /// band updates.
    /// </summary>
    private bool isComplete;

    /// <summary>
    /// Horizontal pointer position taken when PlayGame runs.
    /// </summary>
    public float startpoint;

    /// <summary>
    /// The starting local height, captured in Start.
    /// </summary>
    public float yvalue;

    private float mousex;

    /// <summary>
    /// Accumulated sideways offset fed to the spline follower; kept within ±8 on X, with Y and Z
    /// always 0.
    /// </summary>
    private Vector3 offset;

    /// <summary>
    /// CamFollow and finishCam are swapped by GameFinishWait: follow camera during the run, finish
    /// camera at the end.
    /// </summary>
    public GameObject CamFollow;

    public GameObject finishCam;

    public GameObject finishGirl;

    private void Awake()
    {
        MoneyHoneyPlayer.instance = this;
    }

    /// <summary>
    /// Puts the run in a waiting state: no forward speed, an empty gauge, all particle systems
    /// stopped, and the follow camera active instead of the finish view.
    /// </summary>
    private void Start()
    {
        this.mousex = 0f;
        this.isComplete = false;
        this.firsttouch = true;

        this.yvalue = base.transform.localPosition.y;
        this.levelCash = 0;
        this.spline.followSpeed = 0f;
        this.gaugeImg.fillAmount = 0f;
        this.cashParticleWin.Stop();
        this.cashParticleLoose.Stop();
        this.DressChangeParticle.Stop();
        this.mudfx.Stop();
        this.waterfx.Stop();

        this.CamFollow.SetActive(true);
        this.finishCam.SetActive(false);
        this.finishGirl.SetActive(false);
    }

    /// <summary>
    /// Starts the run: enables the follower at speed 8, starts the walk animation, hides the start
    /// prompt, and resets cash, status text and gauge to the lowest tier.
    /// </summary>
    public void PlayGame()
    {
        this.mousex = 0f;
        this.startpoint = Input.mousePosition.x;
        this.spline.enabled = true;
        this.PlayerAnim[0].SetBool("walk", true);
        this.taptostart.SetActive(false);
        this.firsttouch = false;
        this.spline.followSpeed = 8f;
        this.statusText.text = "流浪汉";
        this.statusText.color = Color.red;
        this.gaugeImg.color = Color.red;
        // A small nonzero fill, so a sliver of red gauge shows at zero cash.
        this.gaugeImg.fillAmount = 0.01f;
        this.levelCash = 0;
    }

    /// <summary>
    /// Runs every frame. It refreshes the cash label, applies touch steering, then applies the
    /// current cash band's visuals. Blocks that do not return can be partly undone by later blocks
    /// in the same frame.
    /// </summary>
    private void Update()
    {
        // Trigger handlers write the label without the "$" suffix, but this line rewrites it with
        // the suffix every frame.
        this.totalCash.text = this.levelCash.ToString() + "$";
        // Only a touch that moved this frame steers; a stationary or ended touch leaves the offset
        // as it is.
        if (Input.touchCount > 0 && !this.isComplete && Input.GetTouch(0).phase == TouchPhase.Moved)
        {
            this.PlayerAnim[0].SetBool("walk", true);

            // Scales the horizontal pointer delta by 5 and by Deg2Rad (about 0.01745). A delta of
            // 10 gives about 0.87 units of sideways offset.
            this.mousex = Input.GetAxis("Mouse X") * 5f * Mathf.Deg2Rad;

            Debug.Log(this.mousex);

            // Dragging also restores forward speed 8.
            this.spline.followSpeed = 8f;
            // Clamps the per-frame step first, then clamps the running total below. For example,
            // an offset of 7.5 plus a step of 0.87 gives 8.37, which is held at 8.
            this.mousex = Mathf.Clamp(this.mousex, -8f, 8f);
            offset = offset + new Vector3(this.mousex, 0f, 0f);
            offset = new Vector3(Mathf.Clamp(offset.x, -8f, 8f), 0f, 0f);
            // Applying the offset to the follower's motion shifts the character sideways from the
            // spline path without changing its progress along it.
            spline.motion.offset = offset;
        }
        if (!this.isComplete)
        {
            // Below zero: resets the ChangeDress preference, shows the lowest tier, and hides
            // every bag, money prop and career outfit.
            if (this.levelCash < 0)
            {
                PlayerPrefs.SetInt("ChangeDress", 0);
                this.statusText.text = "流浪汉";
                this.statusText.color = Color.red;
                this.gaugeImg.color = Color.red;
                this.gaugeImg.fillAmount = 0.03f;

                for(int i = 0; i <= bag.Length-1; i++)
                {
                    bag[i].SetActive(false);
                }

                // The bound 60 is hard-coded rather than taken from CareerMoney.Length.
                for (int i = 0; i <= 60; i++)
                {
                    CareerMoney[i].SetActive(false);
                }

                for (int i = 0; i <= otherPlayers.Length - 1; i++)
                {
                    otherPlayers[i].SetActive(false);
                }
            }
            // From 151 to 299 these five pieces are hidden here, but the 150–299 block further
            // down turns them back on in the same frame. The net effect in that range is that they
            // are shown.
            if (this.levelCash > 150 && this.levelCash < 300)
            {
                this.Astronault[2].SetActive(false);
                this.Astronault[4].SetActive(false);
                this.Rapper[4].SetActive(false);
                this.Swat[4].SetActive(false);
                this.Thief[3].SetActive(false);
            }
            // Under 150, including negative values and the 100–149 gap, all bags, money props and
            // career outfits are hidden every frame. For example, a thief trigger at -500 leaves
            // -70, so the thief outfit it just showed disappears on the next frame.
            if (this.levelCash < 150)
            {
                for (int i = 0; i <= 60; i++)
                {
                    CareerMoney[i].SetActive(false);
                }

                for (int i = 0; i <= bag.Length - 1; i++)
                {
                    bag[i].SetActive(false);
                }

                for (int i = 0; i <= otherPlayers.Length - 1; i++)
                {
                    otherPlayers[i].SetActive(false);
                }
            }
            // From 2 to 99, the block above has already hidden everything, and the return skips
            // the higher bands. At 0, 1 and 100–149 the code falls through, but no later band
            // matches, so only the hiding above takes effect.
            if (this.levelCash > 1 && this.levelCash < 100)
            {
                for (int i = 1; i <= 60; i++)
                {
                    CareerMoney[i].SetActive(false);
                }

                return;
            }
            // Band 150–299: the first loop hides 7–60 and the last loop re-enables 0–7, leaving
            // CareerMoney 0–7 shown. The fill rate is 0.002 per unit, so 200 cash gives 0.4 and
            // 299 gives about 0.6.
            if (this.levelCash >= 150 && this.levelCash < 300)
            {
                for (int i = 7; i <= 60; i++)
                {
                    CareerMoney[i].SetActive(false);
                }

                for (int i = 0; i <= bag.Length - 1; i++)
                {
                    bag[i].SetActive(true);
                }
                for (int i = 0; i <= 7; i++)
                {
                    CareerMoney[i].SetActive(true);
                }
                this.statusText.text = "贫穷";
                this.statusText.color = Color.cyan;
                this.gaugeImg.color = Color.cyan;
                this.gaugeImg.fillAmount = levelCash * 0.002f;
                // Hides the costume pieces that the 300–450 band shows, and shows this band's own
                // five pieces.
                this.FootballP[3].SetActive(false);
                this.CEO[3].SetActive(false);
                this.Judge[4].SetActive(false);
                this.NBA[3].SetActive(false);
                this.Astronault[0].SetActive(false);
                this.Astronault[1].SetActive(false);
                this.Thief[0].SetActive(false);
                this.Thief[1].SetActive(false);
                this.Swat[0].SetActive(false);
                this.Swat[1].SetActive(false);
                this.Swat[2].SetActive(false);
                this.Rapper[0].SetActive(false);
                this.Rapper[1].SetActive(false);
                this.Rapper[2].SetActive(false);
                this.Astronault[2].SetActive(true);
                this.Astronault[4].SetActive(true);
                this.Rapper[4].SetActive(true);
                this.Swat[4].SetActive(true);
                this.Thief[3].SetActive(true);
                return;
            }
            // Band 300–450 inclusive shows CareerMoney 0–20. The fill runs from 0.6 at 300 to 0.9
            // at 450.
            if (this.levelCash >= 300 && this.levelCash <= 450)
            {
                for (int i = 20; i <= 60; i++)
                {
                    CareerMoney[i].SetActive(false);
                }

                for (int i = 0; i <= bag.Length - 1; i++)
                {
                    bag[i].SetActive(true);
                }
                for (int i = 0; i <= 20; i++)
                {
                    CareerMoney[i].SetActive(true);
                }
                this.statusText.text = "贫穷";
                this.statusText.color = Color.cyan;
                this.gaugeImg.color = Color.cyan;
                this.gaugeImg.fillAmount = this.levelCash * 0.002f;
                // Mirrors the band below: hides the pieces the 451–600 band shows, and re-shows
                // those the 150–299 band hid.
                this.FootballP[1].SetActive(false);
                this.CEO[1].SetActive(false);
                this.Judge[1].SetActive(false);
                this.Judge[2].SetActive(false);
                this.NBA[1].SetActive(false);
                this.FootballP[3].SetActive(true);
                this.CEO[3].SetActive(true);
                this.Judge[4].SetActive(true);
                this.NBA[3].SetActive(true);
                this.Astronault[0].SetActive(true);
                this.Astronault[1].SetActive(true);
                this.Thief[0].SetActive(true);
                this.Thief[1].SetActive(true);
                this.Swat[0].SetActive(true);
                this.Swat[1].SetActive(true);
                this.Swat[2].SetActive(true);
                this.Rapper[0].SetActive(true);
                this.Rapper[1].SetActive(true);
                this.Rapper[2].SetActive(true);
                return;
            }
            // Band 451–600 shows CareerMoney 0–30. At the 0.003 rate, every value here and in the
            // higher bands exceeds 1 (451 gives 1.353), so the gauge shows full.
            if (this.levelCash > 450 && this.levelCash <= 600)
            {
                for (int i = 30; i <= 60; i++)
                {
                    CareerMoney[i].SetActive(false);
                }

                for (int i = 0; i <= bag.Length - 1; i++)
                {
                    bag[i].SetActive(true);
                }
                for (int i = 0; i <= 30; i++)
                {
                    CareerMoney[i].SetActive(true);
                }
                this.statusText.text = "小康";
                this.statusText.color = Color.cyan;
                this.gaugeImg.color = Color.cyan;
                this.gaugeImg.fillAmount = this.levelCash * 0.003f;
                this.President[3].SetActive(false);
                this.FootballP[0].SetActive(false);
                this.CEO[0].SetActive(false);
                this.Judge[0].SetActive(false);
                this.NBA[0].SetActive(false);
                this.FootballP[1].SetActive(true);
                this.CEO[1].SetActive(true);
                this.Judge[1].SetActive(true);
                this.Judge[2].SetActive(true);
                this.NBA[1].SetActive(true);
                return;
            }
            // A value of 600 is already taken by the band above, so this block covers 601–800.
            // ChangeDress is reset to 0 on every frame spent in this band or above.
            if (this.levelCash >= 600 && this.levelCash <= 800)
            {
                PlayerPrefs.SetInt("ChangeDress", 0);

                for (int i = 40; i <= 60; i++)
                {
                    CareerMoney[i].SetActive(false);
                }

                for (int i = 0; i <= bag.Length - 1; i++)
                {
                    bag[i].SetActive(true);
                }
                for (int i = 0; i <= 40; i++)
                {
                    CareerMoney[i].SetActive(true);
                }
                this.statusText.text = "富裕";
                this.statusText.color = Color.cyan;
                this.gaugeImg.color = Color.cyan;
                this.gaugeImg.fillAmount = this.levelCash * 0.003f;
                this.President[1].SetActive(false);
                this.President[3].SetActive(true);
                this.FootballP[0].SetActive(true);
                this.CEO[0].SetActive(true);
                this.Judge[0].SetActive(true);
                this.NBA[0].SetActive(true);
                return;
            }
            // A value of 800 is already taken by the band above, so this covers 801–1000. This is
            // the only band that colours the gauge black.
            if (this.levelCash >= 800 && this.levelCash <= 1000)
            {
                PlayerPrefs.SetInt("ChangeDress", 0);

                for (int i = 50; i <= 60; i++)
                {
                    CareerMoney[i].SetActive(false);
                }

                for (int i = 0; i <= bag.Length - 1; i++)
                {
                    bag[i].SetActive(true);
                }
                for (int i = 0; i <= 50; i++)
                {
                    CareerMoney[i].SetActive(true);
                }
                this.statusText.text = "富裕";
                this.statusText.color = Color.cyan;
                this.gaugeImg.color = Color.black;
                this.gaugeImg.fillAmount = levelCash * 0.003f;
                this.President[0].SetActive(false);
                this.President[1].SetActive(true);
                return;
            }
            // Covers 1001 and above, since 1000 goes to the band above, and shows all 61 money
            // props. As the last check, it needs no return.
            if (this.levelCash >= 1000)
            {
                PlayerPrefs.SetInt("ChangeDress", 0);

                for (int i = 0; i <= bag.Length - 1; i++)
                {
                    bag[i].SetActive(true);
                }
                for (int i = 0; i <= 60; i++)
                {
                    CareerMoney[i].SetActive(true);
                }
                this.statusText.text = "富裕";
                this.statusText.color = Color.cyan;
                this.gaugeImg.color = Color.cyan;
                this.gaugeImg.fillAmount = this.levelCash * 0.003f;
                this.President[0].SetActive(true);
            }
        }
    }

    private void OnTriggerExit(Collider other)
    {
        if (other.gameObject.tag == "mud")
        {
            mudfx.Stop();
        }
    }

    /// <summary>
    /// While the player stays inside a "mud" collider, the mud particles are told to play on each
    /// physics step. OnTriggerExit stops them again.
    /// </summary>
    private void OnTriggerStay(Collider other)
    {
        if (other.gameObject.tag == "mud")
        {
            mudfx.Play();
        }
    }

    /// <summary>
    /// Compares the tag against each case in turn. The blocks are independent ifs, but a collider
    /// has a single tag, so at most one block acts.
    /// </summary>
    public void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Cash")
        {
            // CashWait adds 1 to levelCash at once and runs the win burst.
            this.StartCoroutine(this.CashWait());
        }
        if (other.gameObject.tag == "Finish")
        {
            this.StartCoroutine(this.GameFinishWait());
        }
        // Each career tag shows only its own outfit index, hides the rest and adds a fixed bonus.
        // For example, from 120 cash a president trigger (+1080) gives 1200, the top band.
        if (other.gameObject.tag == "astronaut")
        {
            for (int i = 0; i <= this.otherPlayers.Length - 1; i++)
            {
                if (i != 0)
                {
                    this.otherPlayers[i].SetActive(false);
                }
                else
                {
                    this.otherPlayers[0].SetActive(true);
                }
            }
            this.levelCash += 450;
        }
        if (other.gameObject.tag == "ceo")
        {
            for (int i = 0; i <= this.otherPlayers.Length - 1; i++)
            {
                if (i != 1)
                {
                    this.otherPlayers[i].SetActive(false);
                }
                else
                {
                    this.otherPlayers[1].SetActive(true);
                }
            }
            this.levelCash += 650;
        }
        if (other.gameObject.tag == "footballer")
        {
            for (int i = 0; i <= this.otherPlayers.Length - 1; i++)
            {
                if (i != 2)
                {
                    this.otherPlayers[i].SetActive(false);
                }
                else
                {
                    this.otherPlayers[2].SetActive(true);
                }
            }
            this.levelCash += 750;
        }
        if (other.gameObject.tag == "judge")
        {
            for (int i = 0; i <= this.otherPlayers.Length - 1; i++)
            {
                if (i != 3)
                {
                    this.otherPlayers[i].SetActive(false);
                }
                else
                {
                    this.otherPlayers[3].SetActive(true);
                }
            }
            this.levelCash += 650;
        }
        if (other.gameObject.tag == "nba")
        {
            for (int i = 0; i <= this.otherPlayers.Length - 1; i++)
            {
                if (i != 4)
                {
                    this.otherPlayers[i].SetActive(false);
                }
                else
                {
                    this.otherPlayers[4].SetActive(true);
                }
            }
            this.levelCash += 660;
        }
        if (other.gameObject.tag == "president")
        {
            for (int i = 0; i <= this.otherPlayers.Length - 1; i++)
            {
                if (i != 5)
                {
                    this.otherPlayers[i].SetActive(false);
                }
                else
                {
                    this.otherPlayers[5].SetActive(true);
                }
            }
            this.levelCash += 1080;
        }
        if (other.gameObject.tag == "rapper")
        {
            for (int i = 0; i <= this.otherPlayers.Length - 1; i++)
            {
                if (i != 6)
                {
                    this.otherPlayers[i].SetActive(false);
                }
                else
                {
                    this.otherPlayers[6].SetActive(true);
                }
            }
            this.levelCash += 450;
        }
        if (other.gameObject.tag == "swat")
        {
            for (int i = 0; i <= this.otherPlayers.Length - 1; i++)
            {
                if (i != 7)
                {
                    this.otherPlayers[i].SetActive(false);
                }
                else
                {
                    this.otherPlayers[7].SetActive(true);
                }
            }
            this.levelCash += 480;
        }
        if (other.gameObject.tag == "thief")
        {
            for (int i = 0; i <= this.otherPlayers.Length - 1; i++)
            {
                if (i != 8)
                {
                    this.otherPlayers[i].SetActive(false);
                }
                else
                {
                    this.otherPlayers[8].SetActive(true);
                }
            }
            this.levelCash += 430;
        }
        if (other.gameObject.tag == "opera")
        {
            // Gate objects carry an OperationType. After a gate or its paired gate has been used,
            // active is false and the trigger is ignored here.
            OperationType op = other.GetComponent<OperationType>();

            if (!op.active)
            {
                return;
            }

            if (op.type == type_operation.add)
            {
                this.levelCash += op.number;
                StartCoroutine(WinparticleWait());
                this.totalCash.text = levelCash.ToString();
            }
            else if (op.type == type_operation.decrease)
            {
                // Subtracts the gate value. At zero or below, the follower stops and UiManager's
                // fail handler runs; otherwise only the label changes.
                this.levelCash -= op.number;
                StartCoroutine(loseparticleWait());

                if (this.levelCash <= 0)
                {
                    this.spline.followSpeed = 0f;
                    UiManager.instance.playerfail();
                    this.totalCash.text = levelCash.ToString();
                }
                else
                {
                    this.totalCash.text = levelCash.ToString();
                }
            }
            else if (op.type == type_operation.multi)
            {
                // Integer multiply. For example, 120 × 3 gives 360, which moves the player into
                // the 300–450 band. A negative total stays negative or becomes 0.
                this.levelCash *= op.number;
                StartCoroutine(WinparticleWait());
                this.totalCash.text = levelCash.ToString();
            }
            else if (op.type == type_operation.div)
            {
                // Integer division truncates toward zero: 9 / 2 gives 4, and any total smaller
                // than the divisor becomes 0, which counts as failure below. A gate number of 0
                // throws DivideByZeroException.
                this.levelCash /= op.number;
                StartCoroutine(loseparticleWait());

                if (this.levelCash <= 0)
                {
                    this.spline.followSpeed = 0f;
                    UiManager.instance.playerfail();
                    this.totalCash.text = levelCash.ToString();
                }
                else
                {
                    this.totalCash.text = levelCash.ToString();
                }
            }
            else if (op.type == type_operation.taxes)
            {
                // Percentage cut in integer arithmetic: 250 cash with number 20 removes 250*20/100
                // = 50, leaving 200. On failure this calls playerfail without changing
                // followSpeed.
                this.levelCash -= (this.levelCash * op.number) / 100;

                if (this.levelCash <= 0)
                {
                    UiManager.instance.playerfail();
                    this.totalCash.text = levelCash.ToString();
                }
                else
                {
                    this.totalCash.text = levelCash.ToString();
                }
            }
            else if (op.type == type_operation.rdm_taxes)
            {
                // Percentage increase: 250 cash with number 20 adds 50, giving 300. At 0 cash it
                // adds nothing.
                this.levelCash += (this.levelCash * op.number) / 100;
                this.totalCash.text = levelCash.ToString();
            }
            else if (op.type == type_operation.fls)
            {
                // Fixed loss of 2, with the same failure check as taxes.
                this.levelCash -= 2;

                if (this.levelCash <= 0)
                {
                    UiManager.instance.playerfail();
                    this.totalCash.text = levelCash.ToString();
                }
                else
                {
                    this.totalCash.text = levelCash.ToString();
                }
            }
            else if (op.type == type_operation.tr)
            {
                // Fixed gain of 2, with no failure check.
                this.levelCash += 2;
                this.totalCash.text = levelCash.ToString();
            }

            // Operation deactive
            op.active = false;
            // Operation's other collider deactive
            if (op.other_collider != null)
            {
                // Disables the paired gate too, so crossing one of a pair makes the check above
                // ignore the other.
                op.other_collider.active = false;
            }
        }

        // Tags bottom1–bottom7 each show one of Dresses 0–6 and hide the rest of that range,
        // leaving tops, shoes and dresses alone.
        if (other.gameObject.tag == "bottom1")
        {
            for (int i = 0; i <= 6; i++)
            {
                if (i != 0)
                {
                    this.Dresses[i].SetActive(false);
                }
                else
                {
                    this.Dresses[0].SetActive(true);
                }
            }
        }
        if (other.gameObject.tag == "bottom2")
        {
            for (int i = 0; i <= 6; i++)
            {
                if (i != 1)
                {
                    this.Dresses[i].SetActive(false);
                }
                else
                {
                    this.Dresses[1].SetActive(true);
                }
            }
        }
        if (other.gameObject.tag == "bottom3")
        {
            for (int i = 0; i <= 6; i++)
            {
                if (i != 2)
                {
                    this.Dresses[i].SetActive(false);
                }
                else
                {
                    this.Dresses[2].SetActive(true);
                }
            }
        }
        if (other.gameObject.tag == "bottom4")
        {
            for (int i = 0; i <= 6; i++)
            {
                if (i != 3)
                {
                    this.Dresses[i].SetActive(false);
                }
                else
                {
                    this.Dresses[3].SetActive(true);
                }
            }
        }
        if (other.gameObject.tag == "bottom5")
        {
            for (int i = 0; i <= 6; i++)
            {
                if (i != 4)
                {
                    this.Dresses[i].SetActive(false);
                }
                else
                {
                    this.Dresses[4].SetActive(true);
                }
            }
        }
        if (other.gameObject.tag == "bottom6")
        {
            for (int i = 0; i <= 6; i++)
            {
                if (i != 5)
                {
                    this.Dresses[i].SetActive(false);
                }
                else
                {
                    this.Dresses[5].SetActive(true);
                }
            }
        }
        if (other.gameObject.tag == "bottom7")
        {
            for (int i = 0; i <= 6; i++)
            {
                if (i != 6)
                {
                    this.Dresses[i].SetActive(false);
                }
                else
                {
                    this.Dresses[6].SetActive(true);
                }
            }
        }
        // Tags top1–top6 work the same way over Dresses 23–28.
        if (other.gameObject.tag == "top1")
        {
            for (int i = 23; i <= 28; i++)
            {
                if (i != 23)
                {
                    this.Dresses[i].SetActive(false);
                }
                else
                {
                    this.Dresses[23].SetActive(true);
                }
            }
        }
        if (other.gameObject.tag == "top2")
        {
            for (int i = 23; i <= 28; i++)
            {
                if (i != 24)
                {
                    this.Dresses[i].SetActive(false);
                }
                else
                {
                    this.Dresses[24].SetActive(true);
                }
            }
        }
        if (other.gameObject.tag == "top3")
        {
            for (int i = 23; i <= 28; i++)
            {
                if (i != 25)
                {
                    this.Dresses[i].SetActive(false);
                }
                else
                {
                    this.Dresses[25].SetActive(true);
                }
            }
        }
        if (other.gameObject.tag == "top4")
        {
            for (int i = 23; i <= 28; i++)
            {
                if (i != 26)
                {
                    this.Dresses[i].SetActive(false);
                }
                else
                {
                    this.Dresses[26].SetActive(true);
                }
            }
        }
        if (other.gameObject.tag == "top5")
        {
            for (int i = 23; i <= 28; i++)
            {
                if (i != 27)
                {
                    this.Dresses[i].SetActive(false);
                }
                else
                {
                    this.Dresses[27].SetActive(true);
                }
            }
        }
        if (other.gameObject.tag == "top6")
        {
            for (int i = 23; i <= 28; i++)
            {
                if (i != 28)
                {
                    this.Dresses[i].SetActive(false);
                }
                else
                {
                    this.Dresses[28].SetActive(true);
                }
            }
        }
        // Tags dress1–dress4 show one of Dresses 33–36 and also hide every top and bottom. A later
        // top or bottom tag does not hide the dress, because those blocks only touch their own
        // ranges.
        if (other.gameObject.tag == "dress1")
        {
            for (int i = 33; i <= 36; i++)
            {
                if (i != 33)
                {
                    this.Dresses[i].SetActive(false);
                }
                else
                {
                    this.Dresses[33].SetActive(true);
                }
            }
            for (int i = 23; i <= 28; i++)
            {
                this.Dresses[i].SetActive(false);
            }
            for (int i = 0; i <= 6; i++)
            {
                this.Dresses[i].SetActive(false);
            }
        }
        if (other.gameObject.tag == "dress2")
        {
            for (int i = 33; i <= 36; i++)
            {
                if (i != 34)
                {
                    this.Dresses[i].SetActive(false);
                }
                else
                {
                    this.Dresses[34].SetActive(true);
                }
            }
            for (int i = 23; i <= 28; i++)
            {
                this.Dresses[i].SetActive(false);
            }
            for (int i = 0; i <= 6; i++)
            {
                this.Dresses[i].SetActive(false);
            }
        }
        if (other.gameObject.tag == "dress3")
        {
            for (int i = 33; i <= 36; i++)
            {
                if (i != 35)
                {
                    this.Dresses[i].SetActive(false);
                }
                else
                {
                    this.Dresses[35].SetActive(true);
                }
            }
            for (int i = 23; i <= 28; i++)
            {
                this.Dresses[i].SetActive(false);
            }
            for (int i = 0; i <= 6; i++)
            {
                this.Dresses[i].SetActive(false);
            }
        }
        if (other.gameObject.tag == "dress4")
        {
            for (int i = 33; i <= 36; i++)
            {
                if (i != 36)
                {
                    this.Dresses[i].SetActive(false);
                }
                else
                {
                    this.Dresses[36].SetActive(true);
                }
            }
            for (int i = 23; i <= 28; i++)
            {
                this.Dresses[i].SetActive(false);
            }
            for (int i = 0; i <= 6; i++)
            {
                this.Dresses[i].SetActive(false);
            }
        }
        // Tags shoes1–shoes4 pick one of Dresses 29–32.
        if (other.gameObject.tag == "shoes1")
        {
            for (int i = 29; i <= 32; i++)
            {
                if (i != 29)
                {
                    this.Dresses[i].SetActive(false);
                }
                else
                {
                    this.Dresses[29].SetActive(true);
                }
            }
        }
        if (other.gameObject.tag == "shoes2")
        {
            for (int i = 29; i <= 32; i++)
            {
                if (i != 30)
                {
                    this.Dresses[i].SetActive(false);
                }
                else
                {
                    this.Dresses[30].SetActive(true);
                }
            }
        }
        if (other.gameObject.tag == "shoes3")
        {
            for (int i = 29; i <= 32; i++)
            {
                if (i != 31)
                {
                    this.Dresses[i].SetActive(false);
                }
                else
                {
                    this.Dresses[31].SetActive(true);
                }
            }
        }
        if (other.gameObject.tag == "shoes4")
        {
            for (int i = 29; i <= 32; i++)
            {
                if (i != 32)
                {
                    this.Dresses[i].SetActive(false);
                }
                else
                {
                    this.Dresses[32].SetActive(true);
                }
            }
        }
        // Hides all career outfits and the money parent; levelCash is left unchanged. On later
        // frames, the cash bands can switch outfits off again but never back on.
        if (other.gameObject.tag == "obstacle")
        {
            for (int i = 0; i <= this.otherPlayers.Length - 1; i++)
            {
                this.otherPlayers[i].SetActive(false);
            }

            MoneyParent.SetActive(false);
        }
        // Starts the dive animation and hides the gauge's parent object and the status text.
        if (other.gameObject.tag == "jump")
        {
            this.PlayerAnim[0].SetBool("dive", true);
            this.gaugeImg.transform.parent.gameObject.SetActive(false);
            this.statusText.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Plays the win burst for 0.3 seconds. If bursts overlap, an earlier coroutine's Stop also
    /// stops a later burst before its own 0.3 seconds are up.
    /// </summary>
    private IEnumerator WinparticleWait()
    {
        this.cashParticleWin.Play();
        yield return new WaitForSeconds(0.3f);
        this.cashParticleWin.Stop();
    }

    private IEnumerator loseparticleWait()
    {
        this.cashParticleLoose.Play();
        yield return new WaitForSeconds(0.3f);
        this.cashParticleLoose.Stop();
    }

    /// <summary>
    /// After 0.08 seconds, sets local Y to a fixed height and keeps X and Z. The three methods
    /// below follow the same pattern with different heights.
    /// </summary>
    private IEnumerator down()
    {
        yield return new WaitForSeconds(0.08f);
        base.transform.localPosition = new Vector3(base.transform.localPosition.x, -0.358f, base.transform.localPosition.z);
    }

    private IEnumerator downtohip()
    {
        yield return new WaitForSeconds(0.08f);
        base.transform.localPosition = new Vector3(base.transform.localPosition.x, -0.531f, base.transform.localPosition.z);
    }

    private IEnumerator downtopelvis()
    {
        yield return new WaitForSeconds(0.08f);
        base.transform.localPosition = new Vector3(base.transform.localPosition.x, -0.809f, base.transform.localPosition.z);
    }

    private IEnumerator backtofull()
    {
        yield return new WaitForSeconds(0.08f);
        base.transform.localPosition = new Vector3(base.transform.localPosition.x, -0.044f, base.transform.localPosition.z);
    }

    /// <summary>
    /// The cash is added before the wait, so Update's band logic sees it on the next frame.
    /// </summary>
    private IEnumerator CashWait()
    {
        this.cashParticleWin.Play();
        this.levelCash++;
        yield return new WaitForSeconds(0.3f);
        this.cashParticleWin.Stop();
    }

    /// <summary>
    /// Sets isComplete before the first wait, so steering and band updates stop at once. After 0.5
    /// seconds it swaps to the finish camera, shows the finish object and starts the water
    /// particles. After another 0.5 seconds it stops the follower and reports LevelComplete; the
    /// character keeps moving for that whole second.
    /// </summary>
    private IEnumerator GameFinishWait()
    {
        this.isComplete = true;
        yield return new WaitForSeconds(0.5f);
        this.waterfx.Play();
        this.finishCam.SetActive(true);
        this.CamFollow.SetActive(false);
        this.finishGirl.SetActive(true);
        yield return new WaitForSeconds(0.5f);

        this.spline.followSpeed = 0f;
        UiManager.instance.LevelComplete();
    }
}
