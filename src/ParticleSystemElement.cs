/*
 * Clones one of three particle prefabs chosen by type and exposes play, stop, positioning and a
 * sparkle-only shape change on its ParticleSystem. The constructor loads and instantiates the
 * prefab, then caches its ParticleSystem and transform. dispose stops emission and destroys the
 * clone before the base cleanup.
 */
using UnityEngine;

public class ParticleSystemElement : Element
{
	public enum PARTICLE_TYPE {CONFETTI, SNOW, SPARKLE}
	
	private GameObject _prefab;
	/// <summary>
	/// readonly, so it is assigned only in the constructor.
	/// </summary>
	private readonly ParticleSystem _ps;
	private Transform _psTransform;
	
	private PARTICLE_TYPE _type;

	public ParticleSystemElement(PARTICLE_TYPE pType = PARTICLE_TYPE.CONFETTI, float pX = 0, float pY = 0) : base( new ElementProp())
	{
		_type = pType;
		
		switch( _type )
		{
			case PARTICLE_TYPE.CONFETTI:
				_prefab = UnityEngine.Object.Instantiate( Resources.Load( "Prefabs/FX/ConfettiParticleSystem", typeof(GameObject))) as GameObject;
				break;
			
			case PARTICLE_TYPE.SNOW:
				_prefab = UnityEngine.Object.Instantiate( Resources.Load( "Prefabs/FX/SnowParticleSystem", typeof(GameObject))) as GameObject;
				break;
			
			case PARTICLE_TYPE.SPARKLE:
				_prefab = UnityEngine.Object.Instantiate( Resources.Load( "Prefabs/FX/SparkleParticleSystem", typeof(GameObject))) as GameObject;
				
				// Layer 5 is Unity's built-in UI layer; only the sparkle clone is moved to it.
				_prefab.layer = 5;
				break;
		}
		
		_ps = _prefab.GetComponent<ParticleSystem>();
		_psTransform = _ps.transform;
	}
	
	public override void dispose ()
	{
		_ps.Stop();
		UnityEngine.Object.Destroy( _prefab );
		
		base.dispose();
	}
	
	// PUBLIC
	
	public void setPos( float pX, float pY, float pZ )
	{
		// Y is negated: setPos(10, 20, 0) places the system at (10, -20, 0).
		_psTransform.position = new Vector3( pX, -pY, pZ );
	}

	public void startParticleEmission()
	{
		_ps.Play();
	}

	public void stopParticleEmission()
	{
		_ps.Stop();
		// Clear after Stop removes particles that are still alive, so they vanish at once instead
		// of finishing their lifetimes.
		_ps.Clear();
	}
	
	public void setSparkleVehicleBounds()
	{
		if( _type != PARTICLE_TYPE.SPARKLE )
		{
			return;
		}
	}
	
	public void setSparkleTrophyBounds()
	{
		if( _type != PARTICLE_TYPE.SPARKLE )
		{
			return;
		}
		
		// ShapeModule is a struct that writes through to the system, so setting box on this copy
		// changes the live emitter to a 150 by 1 by 200 box.
		ParticleSystem.ShapeModule shape = _ps.shape;
		shape.box = new Vector3(150, 1, 200);
	}
}
