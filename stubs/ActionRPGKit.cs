// Stand-in for the Action-RPG kit's player components: the level script reads the mana and the top
// speed, and only switches the others on and off.
using UnityEngine;

public class StatusC : MonoBehaviour {
	public float mana = 100;
}

public class CharacterMotorC : MonoBehaviour {
	public Movement movement = new Movement();

	public class Movement {
		public float maxForwardSpeed = 6;
	}
}

public class HealthBarC : MonoBehaviour {
}

public class AttackTriggerC : MonoBehaviour {
}

public class PlayerAnimationC : MonoBehaviour {
}

public class PlayerInputControllerC : MonoBehaviour {
}
