using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using ProjectMercury;
using ProjectMercury.Renderers;

namespace ABand
{
	internal class MercuryManager
	{
		/// <summary>
		/// One loaded effect per eParticleEffects value, indexed by the enum's integer value up to
		/// Max.
		/// </summary>
		private readonly ParticleEffect[] particleEffect;
		private readonly Renderer particleRenderer;

		/// <summary>
		/// Effects currently updating and drawing; each effect is listed at most once.
		/// </summary>
		private readonly List<eParticleEffects> currentEffects = new List<eParticleEffects>();

		public MercuryManager(GraphicsDeviceManager graphics)
		{
			particleEffect = new ParticleEffect[(int) eParticleEffects.Max];
			particleRenderer = new SpriteBatchRenderer {GraphicsDeviceService = graphics};
		}

		public void LoadContent(ContentManager content)
		{
			Texture2D particle	= content.Load<Texture2D>(@"Content\Textures\HDReady\Particles\Star");
			Texture2D star		= content.Load<Texture2D>(@"Content\Textures\HDReady\Particles\StarFlare");
			Texture2D lensflare = content.Load<Texture2D>(@"Content\Textures\HDReady\Particles\LensFlare");
			Texture2D rain		= content.Load<Texture2D>(@"Content\Textures\HDReady\Particles\Drop");
			Texture2D beam		= content.Load<Texture2D>(@"Content\Textures\HDReady\Particles\BeamBlurred");
			Texture2D flame		= content.Load<Texture2D>(@"Content\Textures\HDReady\Particles\Flame");
			Texture2D cloud		= content.Load<Texture2D>(@"Content\Textures\HDReady\Particles\Cloud001");
			Texture2D particle2 = content.Load<Texture2D>(@"Content\Textures\HDReady\Particles\Particle005");
			
			particleEffect[(int) eParticleEffects.IntroEffect]				= content.Load<ParticleEffect>(@"Content\Textures\HDReady\Particles\Intro");
			particleEffect[(int) eParticleEffects.RecordSparklesLeft]		= content.Load<ParticleEffect>(@"Content\Textures\HDReady\Particles\RecordSparkles");
			// Left and right record sparkles load the same asset but are stored as separate
			// entries, so each can be triggered at its own position.
			particleEffect[(int) eParticleEffects.RecordSparklesRight]		= content.Load<ParticleEffect>(@"Content\Textures\HDReady\Particles\RecordSparkles");
			particleEffect[(int) eParticleEffects.MenuArcade]				= content.Load<ParticleEffect>(@"Content\Textures\HDReady\Particles\MenuArcade");
			particleEffect[(int) eParticleEffects.MenuStage]				= content.Load<ParticleEffect>(@"Content\Textures\HDReady\Particles\MenuStage");
			particleEffect[(int) eParticleEffects.DrumkitSelectionRain]		= content.Load<ParticleEffect>(@"Content\Textures\HDReady\Particles\Rain");
			particleEffect[(int) eParticleEffects.DrumkitSelectionSparkles]	= content.Load<ParticleEffect>(@"Content\Textures\HDReady\Particles\DrumkitSelection");
			particleEffect[(int) eParticleEffects.ArcadeSingleEffectRed]	= content.Load<ParticleEffect>(@"Content\Textures\HDReady\Particles\ArcadeRed");
			particleEffect[(int) eParticleEffects.ArcadeSingleEffectGreen]	= content.Load<ParticleEffect>(@"Content\Textures\HDReady\Particles\ArcadeGreen"); 
			particleEffect[(int) eParticleEffects.ArcadeSingleEffectYellow]	= content.Load<ParticleEffect>(@"Content\Textures\HDReady\Particles\ArcadeYellow");
			particleEffect[(int) eParticleEffects.ArcadeSingleEffectOrange]	= content.Load<ParticleEffect>(@"Content\Textures\HDReady\Particles\ArcadeOrange");
			particleEffect[(int) eParticleEffects.ArcadeSingleEffectBlue]	= content.Load<ParticleEffect>(@"Content\Textures\HDReady\Particles\ArcadeBlue");
			particleEffect[(int) eParticleEffects.ArcadeSingleEffectPurple] = content.Load<ParticleEffect>(@"Content\Textures\HDReady\Particles\ArcadePurple");
			particleEffect[(int) eParticleEffects.SoloGreen]				= content.Load<ParticleEffect>(@"Content\Textures\HDReady\Particles\SoloGreen");
			particleEffect[(int) eParticleEffects.SoloRed]					= content.Load<ParticleEffect>(@"Content\Textures\HDReady\Particles\SoloRed");
			particleEffect[(int) eParticleEffects.SoloYellow]				= content.Load<ParticleEffect>(@"Content\Textures\HDReady\Particles\SoloYellow");
			particleEffect[(int) eParticleEffects.SoloOrange]				= content.Load<ParticleEffect>(@"Content\Textures\HDReady\Particles\SoloOrange");
			particleEffect[(int) eParticleEffects.SoloBlue]					= content.Load<ParticleEffect>(@"Content\Textures\HDReady\Particles\SoloBlue");
			particleEffect[(int) eParticleEffects.SoloPurple]				= content.Load<ParticleEffect>(@"Content\Textures\HDReady\Particles\SoloPurple");

			// The number in brackets picks an emitter inside the effect; those emitters must exist
			// in the loaded asset, or the index fails.
			particleEffect[(int) eParticleEffects.IntroEffect][0].ParticleTexture					= cloud;
			particleEffect[(int) eParticleEffects.IntroEffect][1].ParticleTexture					= particle2;
			particleEffect[(int) eParticleEffects.IntroEffect][2].ParticleTexture					= flame;
			particleEffect[(int) eParticleEffects.IntroEffect][3].ParticleTexture					= flame;
			particleEffect[(int) eParticleEffects.RecordSparklesLeft][0].ParticleTexture			= particle;
			particleEffect[(int) eParticleEffects.RecordSparklesLeft][1].ParticleTexture			= particle;
			particleEffect[(int) eParticleEffects.RecordSparklesRight][0].ParticleTexture			= particle;
			particleEffect[(int) eParticleEffects.RecordSparklesRight][1].ParticleTexture			= particle;
			particleEffect[(int) eParticleEffects.MenuArcade][0].ParticleTexture					= lensflare;
			particleEffect[(int) eParticleEffects.MenuStage][0].ParticleTexture					= lensflare; 
			particleEffect[(int) eParticleEffects.DrumkitSelectionRain][0].ParticleTexture			= rain;
			particleEffect[(int) eParticleEffects.DrumkitSelectionSparkles][0].ParticleTexture		= star;
			particleEffect[(int) eParticleEffects.DrumkitSelectionSparkles][1].ParticleTexture		= beam;
			particleEffect[(int) eParticleEffects.DrumkitSelectionSparkles][2].ParticleTexture		= beam;
			particleEffect[(int) eParticleEffects.ArcadeSingleEffectRed][0].ParticleTexture		= lensflare;
			particleEffect[(int) eParticleEffects.ArcadeSingleEffectGreen][0].ParticleTexture		= lensflare; 
			particleEffect[(int) eParticleEffects.ArcadeSingleEffectYellow][0].ParticleTexture		= lensflare;
			particleEffect[(int) eParticleEffects.ArcadeSingleEffectOrange][0].ParticleTexture		= lensflare;
			particleEffect[(int) eParticleEffects.ArcadeSingleEffectBlue][0].ParticleTexture		= lensflare;
			particleEffect[(int) eParticleEffects.ArcadeSingleEffectPurple][0].ParticleTexture		= lensflare;
			particleEffect[(int) eParticleEffects.SoloGreen][0].ParticleTexture					= flame;
			particleEffect[(int) eParticleEffects.SoloGreen][1].ParticleTexture					= flame;
			particleEffect[(int) eParticleEffects.SoloRed][0].ParticleTexture						= flame;
			particleEffect[(int) eParticleEffects.SoloRed][1].ParticleTexture						= flame;
			particleEffect[(int) eParticleEffects.SoloYellow][0].ParticleTexture					= flame;
			particleEffect[(int) eParticleEffects.SoloYellow][1].ParticleTexture					= flame;
			particleEffect[(int) eParticleEffects.SoloOrange][0].ParticleTexture					= flame;
			particleEffect[(int) eParticleEffects.SoloOrange][1].ParticleTexture					= flame;
			particleEffect[(int) eParticleEffects.SoloBlue][0].ParticleTexture						= flame;
			particleEffect[(int) eParticleEffects.SoloBlue][1].ParticleTexture						= flame;
			particleEffect[(int) eParticleEffects.SoloPurple][0].ParticleTexture					= flame;
			particleEffect[(int) eParticleEffects.SoloPurple][1].ParticleTexture					= flame;

			// Every slot up to Max must have been loaded above; an enum value added without a load
			// here leaves a null entry, and Initialise fails on it.
			for (int itr = 0; itr < (int) eParticleEffects.Max; itr++)
				particleEffect[itr].Initialise();

			particleRenderer.LoadContent(content);
		}

		public void Update(GameTime gameTime)
		{
			// itr is decremented after RemoveAt so the element that moves into the removed slot is
			// not skipped.
			for (int itr = 0; itr < currentEffects.Count; itr++)
			{
				int index = (int) currentEffects[itr];
				particleEffect[index].Update((float) gameTime.ElapsedGameTime.TotalSeconds);

				// An effect is dropped from the active list once it has at most one live particle
				// left, which stops its updates and drawing.
				if (particleEffect[index].ActiveParticlesCount <= 1)
				{
					currentEffects.RemoveAt(itr);
					itr--;
				}
			}
		}

		/// <summary>
		/// Triggering an effect that is already active emits more particles from it without adding
		/// a second list entry.
		/// </summary>
		public void Trigger(eParticleEffects effect, Vector2 position)
		{
			particleEffect[((int) effect)].Trigger(position);

			if (!currentEffects.Contains(effect))
				currentEffects.Add(effect);
		}

		public void Draw()
		{
			for (int itr = 0; itr < currentEffects.Count; itr++)
				particleRenderer.RenderEffect(particleEffect[(int) currentEffects[itr]]);
		}

		/// <summary>
		/// Stops updating and drawing every effect; the particles stay in their effects and appear
		/// again if the effect is triggered.
		/// </summary>
		public void SetEffectOff()
		{
			currentEffects.Clear();
		}
	}
}
