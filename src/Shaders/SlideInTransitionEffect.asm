// SlideIn: the new picture (s0) slides in over the old one (s1) from the side that SlideAmount
// (c1.xy, (1, 0): from the right) gives, and fills the frame when Progress (c0.x) is 1.
ps_2_0
def c2, 1, 0, 0, 0
dcl t0.xy
dcl_2d s0
dcl_2d s1
sub r0.x, c2.x, c0.x           // how far the new picture still has to go
mad r1.xy, -c1, r0.x, t0       // the point of the new picture here
sub r2.xy, c2.x, r1
min r3.xy, r1, r2
min r3.x, r3.x, r3.y           // 0 or more inside the new picture
texld r4, r1, s0
texld r5, t0, s1
cmp r6, r3.x, r4, r5
mov oC0, r6
