// Replacement for the engine asset's character abilities, written from their callers in src/:
// each runs HandleInput every frame while permitted; the jump and dash push the CorgiController.
using UnityEngine;

namespace MoreMountains.CorgiEngine
{
    public class CharacterAbility : MonoBehaviour
    {
        public bool AbilityPermitted = true;
        protected Character _character;
        protected CorgiController _controller;

        protected virtual void Start()
        {
            Initialization();
        }

        protected virtual void Initialization()
        {
            _character = GetComponent<Character>();
            _controller = GetComponent<CorgiController>();
        }

        protected virtual void Update()
        {
            if (AbilityPermitted)
            {
                HandleInput();
            }
        }

        protected virtual void HandleInput()
        {
        }
    }

    /// <summary>
    /// This stub moves nothing: MovementSpeed and WalkSpeed are only stored, while the engine's
    /// horizontal movement ability reads horizontal input and sets the controller's horizontal
    /// force each frame.
    /// </summary>
    public class CharacterHorizontalMovement : CharacterAbility
    {
        public float MovementSpeed = 8f;
        public float WalkSpeed = 6f;
    }

    public class CharacterJump : CharacterAbility
    {
        public int NumberOfJumps = 2;
        public int NumberOfJumpsLeft;
        public float JumpForce = 12f;
        public bool _doubleJumping;

        protected override void Initialization()
        {
            base.Initialization();
            ResetNumberOfJumps();
        }

        protected override void HandleInput()
        {
            if (_controller.State.IsGrounded)
            {
                ResetNumberOfJumps();
            }
            if (Input.GetButtonDown("Player1_Jump") && _character.Condition == CharacterStates.CharacterConditions.Normal)
            {
                JumpStart2();
            }
        }

        public virtual void ResetNumberOfJumps()
        {
            NumberOfJumpsLeft = NumberOfJumps;
            _doubleJumping = false;
        }

        public virtual void JumpStart2()
        {
            if (!AbilityPermitted || NumberOfJumpsLeft <= 0)
            {
                return;
            }
            _doubleJumping = !GetComponent<CorgiController>().State.IsGrounded;
            NumberOfJumpsLeft--;
            GetComponent<CorgiController>().SetVerticalForce(JumpForce);
        }
    }

    public class CharacterDash : CharacterAbility
    {
        public float DashForce = 30f;
        public bool Dashing;

        public virtual void StartDash()
        {
            if (!AbilityPermitted)
            {
                return;
            }
            Dashing = true;
            GetComponent<CorgiController>().SetHorizontalForce(GetComponent<SpriteRenderer>().flipX ? -DashForce : DashForce);
        }
    }

    public class CharacterWalljump : CharacterAbility
    {
    }

    public class CharacterWallClinging : CharacterAbility
    {
    }

    public class CharacterHandleWeapon : CharacterAbility
    {
        public Weapon CurrentWeapon;

        /// <summary>
        /// Only the reference is stored here; the engine's version instantiates the new weapon and
        /// attaches it to the character.
        /// </summary>
        public virtual void ChangeWeapon(Weapon newWeapon)
        {
            CurrentWeapon = newWeapon;
        }
    }
}
