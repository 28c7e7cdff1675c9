/*
 * Tests the infirmary instruments by sending them mouse and trigger messages directly. Dragged
 * tools follow the pointer once their prerequisite is gone and are thrown at the drop tray. Each
 * instrument reacts only to the collider in its allowed slot and resets on release.
 */
using UnityEngine;
using Xunit;

public class EnfermariaToolsTests : HostTest
{
	[Fact]
	public void ToolIsDraggedAfterItsPrerequisiteAndDroppedOnTheTray()
	{
		// A main camera at the origin; through it, a 100-pixel pointer move becomes 100/76.8 world
		// units in the asserts below.
		new GameObject("camera") { tag = "MainCamera" }.AddComponent<Camera>();
		EnfermariaDrop drop = Add<EnfermariaDrop>("drop");
		// Initial places the drop at (-4.5, 1, 0). It slides to -3.5 while a tool is dragged and
		// to -5 once a tool lands.
		drop.Initial();
		GameObject go = new GameObject("gaze");
		go.SetActive(false);
		go.AddComponent<SpriteRenderer>();
		go.AddComponent<Collider2D>();
		go.AddComponent<Rigidbody2D>();
		EnfermariaDrag drag = go.AddComponent<EnfermariaDrag>();
		drag.drop = drop.gameObject;
		drag.dropCollider = drop.gameObject.AddComponent<Collider2D>();
		drag.preRequisito = new GameObject("embalagem");
		go.SetActive(true);

		// While preRequisito is alive, a press and drag leave the tool at the origin and the drop
		// where it was.
		Host.Mouse(612, 404, true);
		Send(drag, "OnMouseDown");
		Send(drag, "OnMouseDrag");
		Assert.Equal(Vector3.zero, drag.transform.position);
		Assert.Equal(new Vector3(-4.5f, 1, 0), drop.transform.position);

		Object.Destroy(drag.preRequisito);
		Host.Mouse(512, 404, true);
		Send(drag, "OnMouseDown");
		Host.Mouse(612, 404, true);
		Send(drag, "OnMouseDrag");
		Assert.Equal(new Vector3(100 / 76.8f, -20 / 76.8f, 1), drag.transform.position);
		Assert.Equal(new Vector3(-3.5f, 1, 0), drop.transform.position);
		Send(drag, "OnMouseUp");
		Vector3 v = drag.rigidbody2D.velocity;
		// Release throws the tool at speed 16 towards the drop at (-3.5, 1), checked by comparing
		// the velocity's x to y ratio with that direction.
		Assert.Equal(16f, v.magnitude, 3);
		Assert.Equal((-3.5f - drag.transform.position.x) / (1 - drag.transform.position.y), v.x / v.y, 3);
		// Touching the drop collider destroys the tool at once and sends the drop to x -5.
		Send(drag, "OnTriggerEnter2D", drag.dropCollider);
		Assert.False(drag);
		Assert.Equal(new Vector3(-5, 1, 0), drop.transform.position);

		EnfermariaBandeja bandeja = Add<EnfermariaBandeja>();
		bandeja.Initial();
		Assert.Equal(new Vector3(4, 1.5f, 0), bandeja.transform.position);
		GameObject parent = new GameObject("bandeja");
		// The handle is a child, so dragging it moves the parent. The pointer goes from x 612 to
		// 688.8, which is 76.8 pixels, and the parent moves one unit in x while y stays 0.
		DragObject handle = Add<Collider2D>("alca").gameObject.AddComponent<DragObject>();
		handle.transform.parent = parent.transform;
		Send(handle, "OnMouseDown");
		Host.Mouse(688.8f, 0, true);
		Send(handle, "OnMouseDrag");
		Assert.Equal(new Vector3(1, 0, 0), parent.transform.position);
	}

	[Fact]
	public void InstrumentsWorkOnlyWithTheirAllowedTools()
	{
		Collider2D tool = Add<Collider2D>("tool"), other = Add<Collider2D>("other");
		DragRotate pinca = Add<DragRotate>("pinca");
		// Dragging turns the instrument to minus angulo and plays its sound; release returns it to
		// 0 and stops the sound.
		pinca.angulo = 30;
		pinca.audiofonte = pinca.gameObject.AddComponent<AudioSource>();
		Send(pinca, "OnMouseDown");
		Send(pinca, "OnMouseDrag");
		Assert.Equal(-30f, pinca.transform.localEulerAngles.z);
		Assert.True(pinca.dragging && pinca.audiofonte.isPlaying);
		Send(pinca, "OnMouseUp");
		Assert.Equal(0f, pinca.transform.localEulerAngles.z);
		Assert.False(pinca.dragging || pinca.audiofonte.isPlaying);

		EnfermariaLaserController laser = Add<EnfermariaLaserController>("laser");
		Animator laserAnim = laser.gameObject.AddComponent<Animator>();
		laser.audioLaser = laser.gameObject.AddComponent<AudioSource>();
		laser.fumaca = laser.gameObject.AddComponent<ParticleSystem>();
		// Only the tool in slot 4 counts; any other collider leaves animar false.
		laser.permitido[4] = tool;
		Send(laser, "OnTriggerStay2D", other);
		Assert.False(laserAnim.GetBool("animar"));
		Send(laser, "OnTriggerStay2D", tool);
		Assert.True(laserAnim.GetBool("animar") && laser.audioLaser.isPlaying);
		Send(laser, "OnTriggerExit2D", tool);
		Assert.False(laserAnim.GetBool("animar") || laser.audioLaser.isPlaying);
		laser.FumacaPlay();
		Assert.True(laser.fumaca.isPlaying && laser.audioLaser.isPlaying);
		laser.FumacaStop();
		Assert.False(laser.fumaca.isPlaying || laser.audioLaser.isPlaying);

		EnfermariaLaserOn raio = Add<EnfermariaLaserOn>();
		raio.raio = laser.gameObject;
		laser.gameObject.AddComponent<SpriteRenderer>().enabled = false;
		Send(raio, "OnMouseDrag");
		Assert.True(laser.renderer.enabled);
		laserAnim.SetBool("animar", true);
		Send(raio, "OnMouseUp");
		Assert.False(laser.renderer.enabled || laserAnim.GetBool("animar"));

		// The spray starts on contact with its allowed tool, ignores an exit by a different
		// collider and stops on a mouse click.
		EnfermariaSpraySmokeOn spray = Add<ParticleSystem>("spray").gameObject.AddComponent<EnfermariaSpraySmokeOn>();
		spray.spray = spray.gameObject.AddComponent<AudioSource>();
		spray.permitido[0] = tool;
		Send(spray, "OnTriggerStay2D", tool);
		Assert.True(spray.particleSystem.isPlaying && spray.spray.isPlaying);
		Send(spray, "OnTriggerExit2D", other);
		Assert.True(spray.particleSystem.isPlaying);
		Send(spray, "OnMouseDown");
		Assert.False(spray.particleSystem.isPlaying || spray.spray.isPlaying);

		EnfermariaBolsaTermicaObject bolsa = Add<Animator>("bolsa").gameObject.AddComponent<EnfermariaBolsaTermicaObject>();
		Send(bolsa, "OnMouseDown");
		Assert.True(bolsa.GetComponent<Animator>().GetBool("animar"));
		Send(bolsa, "OnMouseUp");
		Assert.False(bolsa.GetComponent<Animator>().GetBool("animar"));

		EnfermariaChuteira chuteira = Add<EnfermariaChuteira>();
		chuteira.meia = Add<SpriteRenderer>("meia").gameObject;
		Send(chuteira, "OnMouseDown");
		Assert.False(chuteira.meia.renderer.enabled);

		// fundo copies its parent's renderer enabled state each frame.
		SpriteRenderer joelho = Add<SpriteRenderer>("joelho"), fundo = Add<SpriteRenderer>("fundo");
		fundo.transform.parent = joelho.transform;
		fundo.gameObject.AddComponent<JoelheiraFundo>();
		joelho.enabled = fundo.enabled = false;
		Host.Frame();
		Assert.False(fundo.enabled);
		joelho.enabled = true;
		Host.Frame();
		Assert.True(fundo.enabled);

		DestroyObject bola = Add<DestroyObject>();
		Send(bola, "Destruir");
		Assert.False(bola);
	}

	[Fact]
	public void PaletteColoursTheBandageAndCloses()
	{
		EnfermariaPaleta paleta = Add<EnfermariaPaleta>("paleta");
		paleta.opcoes = new[] { new Sprite { name = "azul" }, new Sprite { name = "rosa" } };
		paleta.curativo = Add<SpriteRenderer>("curativo").gameObject;
		GameObject cor = new GameObject("rosa"), fechar = new GameObject("fechar");
		cor.transform.parent = fechar.transform.parent = paleta.transform;
		EscolherCor escolher = cor.AddComponent<EscolherCor>();
		// colorId 1 picks the second sprite. Release moves the palette to (-1, -50, -8) and leaves
		// the button at scale 1, and ClosePaleta then moves the palette to (-200, -20, -20).
		escolher.colorId = 1;
		Send(escolher, "OnMouseDown");
		Assert.Equal("rosa", paleta.curativo.GetComponent<SpriteRenderer>().sprite.name);
		Send(escolher, "OnMouseUp");
		Assert.Equal(new Vector3(-1, -50, -8), paleta.transform.position);
		Assert.Equal(1f, cor.transform.localScale.x, 4);
		Send(fechar.AddComponent<ClosePaleta>(), "OnMouseUp");
		Assert.Equal(new Vector3(-200, -20, -20), paleta.transform.position);
	}
}
